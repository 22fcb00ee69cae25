using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations.Schema;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using EasyLinkBusiness;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using UOWPatternLib;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.CRM;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLink.Core.ServiceLayer;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLink.Core.DTO;

namespace EasyLinkBusiness.DataTransformServices.CRM
{
    public class MemberDTS : IDataTransFormService, IDataTransformMemberBased
    {
        private const string ExportTitle = "Subscription Export";

        private MemberExportParameters _Params;
        private List<int> mAffectedMemberIDs;

        public MemberDTS()
        {
            _Params = new MemberExportParameters();
            _Params.SuperType = _Params.GetType().AssemblyQualifiedName;
            _Params.UserRequested = true;
        }

        public IDataTransformParameters CreateParameterObject()
        {
            MemberExportParameters parameters = new MemberExportParameters();
            parameters.SuperType = parameters.GetType().AssemblyQualifiedName;
            parameters.UserRequested = true;

            return parameters;
        }

        public string GenerateTransformAsCSV(IDataTransformParameters @params)
        {
            if (@params is MemberExportParameters) _Params = (MemberExportParameters)@params; else
            {
                throw new InvalidCastException("The parameters passed in are not of the correct type");
            }

            CheckClientUser(_Params.UserID, _Params.ClientFilter, _Params.UserRequested);

            switch (_Params.ExportType)
            {
                case MemberExportType.Basic:
                    return GetCSV(GetMembersForExport(_Params.ClientFilter.Value, _Params.ProductFilter, _Params.StatusFilter, _Params.SearchText, _Params.StartDate, _Params.EndDate));
                case MemberExportType.RenewalForecastEntry:
                    return GetCSV(GetRenewalEntryForecastForExport(_Params.ClientFilter, _Params.StartDate, _Params.EndDate));
                case MemberExportType.RenewalForecastExpiry:
                    return GetCSV(GetRenewalExpiryForecastForExport(_Params.ClientFilter, _Params.StartDate, _Params.EndDate));
                case MemberExportType.Renewals:
                    return GetCSV(GetRenewalsForExport(_Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate));
                case MemberExportType.Subscriptions:
                    return GetCSV(GetSubscriptionsForExport(_Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate));
                case MemberExportType.RenewalsAndSubscriptions:
                    return GetCSV(GetBothRenewalAndSubsForExport(_Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate));
                case MemberExportType.PendingSubscriptions:
                    return GetCSV(GetPendingSubsForExport(_Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate, _Params.StatusFilter));
                default:
                    return null;
            }
        }

        public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            if (@params is MemberExportParameters) _Params = (MemberExportParameters)@params; else
            {
                throw new InvalidCastException("The parameters passed in are not of the correct type");
            }

            CheckClientUser(_Params.UserID, _Params.ClientFilter, _Params.UserRequested);

            string filename = _Params.Filename;
            byte[] ret;

            switch (_Params.ExportType)
            {
                case MemberExportType.Basic:
                    ret = GetCustomExport(_Params.UserID, _Params.ClientFilter, _Params.ProductFilter, _Params.StatusFilter, _Params.SearchText, _Params.StartDate, _Params.EndDate, ref filename);
                    break;
                case MemberExportType.RenewalForecastEntry:
                    ret = GetRenewalForecastEntryExport(_Params.UserID, _Params.ClientFilter, _Params.StartDate, _Params.EndDate, ref filename);
                    break;
                case MemberExportType.RenewalForecastExpiry:
                    ret = GetRenewalForecastExpiryExport(_Params.UserID, _Params.ClientFilter, _Params.StartDate, _Params.EndDate, ref filename);
                    break;
                case MemberExportType.Renewals:
                    ret = GetRenewalsExport(_Params.UserID, _Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate, ref filename);
                    break;
                case MemberExportType.Subscriptions:
                    ret = GetSubscriptionExport(_Params.UserID, _Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate, ref filename);
                    break;
                case MemberExportType.RenewalsAndSubscriptions:
                    ret = GetBothSubsAndRenewalExport(_Params.UserID, _Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate, ref filename);
                    break;
                case MemberExportType.PendingSubscriptions:
                    ret = GetPendingSubscriptionsExport(_Params.UserID, _Params.ClientFilter, _Params.ProductFilter, _Params.StartDate, _Params.EndDate, _Params.StatusFilter, ref filename);
                    break;
                default:
                    return null;
            }

            _Params.Filename = filename;

            return ret;
        }

        public List<int> MemberIDList
        {
            get
            {
                return null;
            }
        }

        public MemberExportParameters Params
        {
            get
            {
                return _Params;
            }
        }

        public Type GetParameterType()
        {
            return typeof(MemberExportParameters);
        }

        public MemberExportParameters CreateCustomMemberDTSParameter(int userID,
                                                                     int? clientFilter,
                                                                     DateTime? startDate,
                                                                     DateTime? endDate,
                                                                     ref string filename)
        {
            MemberExportParameters parms = (MemberExportParameters)CreateParameterObject();

            parms.UserID = userID;
            parms.ClientFilter = clientFilter;
            parms.StartDate = startDate;
            parms.EndDate = endDate;
            parms.Filename = filename;
            parms.GenerateHeader = true;
            parms.ProductFilter = null;
            parms.SearchText = null;
            parms.StatusFilter = null;

            return parms;
        }

        public bool CanBeScheduled
        {
            get
            {
                return true;
            }
        }

        public List<EasyLinkKVP<string, string>> GetClientCompanyFilter(params object[] args)
        {
            int clientID = 0;

            if (args != null && args.Length > 0) int.TryParse(Convert.ToString(args[0]), out clientID);

            return ClientCompanyAS.GetJALVIRENClientListForDDL(clientID, true);
        }

        public List<EasyLinkKVP<string, string>> GetProductFilter(params object[] args)
        {
            List<EasyLinkKVP<string, string>> ret;
            List<EasyLinkKVP<string, string>> ddlList = new List<EasyLinkKVP<string, string>>();
            ddlList.Add(new EasyLinkKVP<string, string>() { Key = string.Empty, Value = string.Empty });

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository repo = new MenuClientSubscriptionProductRepository(uow);

                var products = repo.GetQuery()
                            .Where(p => p.Status)
                            .OrderBy(p => p.ClientCompanyID).ThenBy(p => p.ListOrder)
                            .Select(p => new { ProductID = p.ID, ClientCompanyID = p.ClientCompanyID, Name = p.Name })
                            .ToList();

                ddlList.AddRange(products.Select(p => new EasyLinkKVP<string, string> { Key = p.ProductID.ToString(),
                     Value = EHAProductConfigurationAS.GetClientColloquialName(p.ClientCompanyID) + " - " + p.Name }).ToList());
            }

            ret = ddlList;

            return ret;
        }

        public List<EasyLinkKVP<string, string>> GetStatusFilter(params object[] args)
        {
            List<EasyLinkKVP<string, string>> ret = new List<EasyLinkKVP<string, string>>();
            ret.Add(new EasyLinkKVP<string, string> { Key = string.Empty, Value = "Either" });
            ret.Add(new EasyLinkKVP<string, string> { Key = "1", Value = "Active" });
            ret.Add(new EasyLinkKVP<string, string> { Key = "0", Value = "Inactive" });

            return ret;
        }

        public List<EasyLinkKVP<string, string>> GetExportTypeFilter(params object[] args)
        {
            List<EasyLinkKVP<string, string>> ret = new List<EasyLinkKVP<string, string>>();
            ret.Add(new EasyLinkKVP<string, string> { Key = string.Empty, Value = string.Empty });

            foreach (MemberExportType et in Enum.GetValues(typeof(MemberExportType)))
            {
                ret.Add(new EasyLinkKVP<string, string> { Key = ((int)et).ToString(), Value = GlobalFunctions.FormatCamelCaseToWords(et.ToString()) });
            }

            return ret;
        }

        private byte[] GetRenewalForecastExpiryExport(int userID,
                                                      int? clientFilter,
                                                      DateTime? startDate,
                                                      DateTime? endDate,
                                                      ref string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) filename = string.Format("EHA_Member_Export_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Subscription_Expiry");

            return ExcelFunctions.GetExcel<MemberExportDTO>(ExportTitle,
                                                            ClientCompanyAS.GetName(clientFilter.Value),
                                                            GetRenewalExpiryForecastForExport(clientFilter, startDate, endDate),
                                                            null);
        }

        private byte[] GetRenewalForecastEntryExport(int userID,
                                                     int? clientFilter,
                                                     DateTime? startDate,
                                                     DateTime? endDate,
                                                     ref string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) filename = string.Format("EHA_Member_Export_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Entering_Renewal");

            return ExcelFunctions.GetExcel<MemberExportDTO>(ExportTitle,
                                                            ClientCompanyAS.GetName(clientFilter.Value),
                                                            GetRenewalEntryForecastForExport(clientFilter, startDate, endDate),
                                                            null);
        }

        private byte[] GetRenewalsExport(int userID,
                                         int? clientFilter,
                                         int? productFilter,
                                         DateTime? startDate,
                                         DateTime? endDate,
                                         ref string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) filename = string.Format("EHA_Member_Export_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Renewed");

            return ExcelFunctions.GetExcel<MemberExportDTO>(ExportTitle,
                                                            ClientCompanyAS.GetName(clientFilter.Value),
                                                            GetRenewalsForExport(clientFilter, productFilter, startDate, endDate),
                                                            null);
        }

        private byte[] GetSubscriptionExport(int userID,
                                             int? clientFilter,
                                             int? productFilter,
                                             DateTime? startDate,
                                             DateTime? endDate,
                                             ref string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) filename = string.Format("EHA_Member_Export_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Subscribed");

            return ExcelFunctions.GetExcel<MemberExportDTO>(ExportTitle,
                                                            ClientCompanyAS.GetName(clientFilter.Value),
                                                            GetSubscriptionsForExport(clientFilter, productFilter, startDate, endDate),
                                                            null);
        }

        private byte[] GetBothSubsAndRenewalExport(int userID,
                                                   int? clientFilter,
                                                   int? productFilter,
                                                   DateTime? startDate,
                                                   DateTime? endDate,
                                                   ref string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) filename = string.Format("EHA_Member_Export_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Subscribed_And_Renewed");

            return ExcelFunctions.GetExcel<MemberExportDTO>(ExportTitle,
                                                            ClientCompanyAS.GetName(clientFilter.Value),
                                                            GetBothRenewalAndSubsForExport(clientFilter, productFilter, startDate, endDate),
                                                            null);
        }

        private byte[] GetPendingSubscriptionsExport(int userID,
                                                     int? clientFilter,
                                                     int? productFilter,
                                                     DateTime? startDate,
                                                     DateTime? endDate,
                                                     bool? statusFilter,
                                                     ref string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) filename = string.Format("EHA_Member_Export_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Pending");

            return ExcelFunctions.GetExcel<MemberExportDTO>(ExportTitle,
                                                            ClientCompanyAS.GetName(clientFilter.Value),
                                                            GetPendingSubsForExport(clientFilter, productFilter, startDate, endDate, statusFilter),
                                                            null);
        }

        private byte[] GetCustomExport(int userID,
                                       int? clientFilter,
                                       int? productFilter,
                                       bool? statusFilter,
                                       string searchText,
                                       DateTime? startDate,
                                       DateTime? endDate,
                                       ref string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) filename = string.Format("EHA_Member_Export_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Search_Results");

            return ExcelFunctions.GetExcel<MemberExportDTO>(ExportTitle,
                                                            ClientCompanyAS.GetName(clientFilter.Value),
                                                            GetMembersForExport(clientFilter.Value, productFilter, statusFilter, searchText, startDate, endDate),
                                                            null);
        }

        private List<MemberExportDTO> GetMembersForExport(int clientID,
                                                          int? productID,
                                                          bool? statusFilter,
                                                          string searchStr,
                                                          DateTime? startDate,
                                                          DateTime? endDate)
        {
            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            List<int> memberProductIDList;

            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository repo = new MemberProductRepository(uow);

                if (string.IsNullOrWhiteSpace(searchStr)) memberProductIDList = repo.SearchForMembersQuery(null, clientID, productID, statusFilter, startDate, endDate).AsNoTracking()
                                                                                    .OrderBy(mp => mp.Member.LastName).Select(mp => mp.ID).ToList();
                else memberProductIDList = repo.SearchForMembersQuery(searchStr, clientID, productID, statusFilter, startDate, endDate).AsNoTracking()
                                                .OrderBy(mp => mp.Member.LastName).Select(mp => mp.ID).ToList();
            }

            ret = DenormaliseMemberData(memberProductIDList, clientID);

            return ret;
        }

        private List<MemberExportDTO> GetRenewalExpiryForecastForExport(int? clientID,
                                                                        DateTime? startDate,
                                                                        DateTime? endDate)
        {
            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            List<int> memberProductIDList;

            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository repo = new MemberProductRepository(uow);
                IQueryable<MemberProduct> queryList = repo.GetRenewalForecastQuery(clientID, startDate, endDate).AsNoTracking().OrderBy(mp => mp.Member.LastName);
                memberProductIDList = queryList.Select(mp => mp.ID).ToList();
            }

            ret = DenormaliseMemberData(memberProductIDList, clientID.HasValue ? clientID.Value : 0);

            return ret;
        }

        private List<MemberExportDTO> GetRenewalEntryForecastForExport(int? clientID,
                                                                       DateTime? startDate,
                                                                       DateTime? endDate)
        {
            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            List<int> memberProductIDList;
            int dateOffset = ApplicationServices.EHAProductConfigurationAS.GetRenewalStateThreshold(clientID.Value);

            if (startDate.HasValue) startDate = startDate.Value.AddDays(0 - dateOffset);
            if (endDate.HasValue) endDate = endDate.Value.AddDays(0 - dateOffset);

            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository repo = new MemberProductRepository(uow);
                IQueryable<MemberProduct> queryList = repo.GetRenewalForecastQuery(clientID, startDate, endDate).AsNoTracking().OrderBy(mp => mp.Member.LastName);
                memberProductIDList = queryList.Select(mp => mp.ID).ToList();
            }

            ret = DenormaliseMemberData(memberProductIDList, clientID.HasValue ? clientID.Value : 0);

            return ret;
        }

        private List<MemberExportDTO> GetRenewalsForExport(int? clientID,
                                                           int? productID,
                                                           DateTime? startDate,
                                                           DateTime? endDate)
        {
            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            List<int> memberProductIDList;

            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository repo = new MemberProductRepository(uow);
                IQueryable<MemberProduct> queryList = repo.GetRenewedProductQuery(clientID, startDate, endDate).Where(mp => !productID.HasValue || mp.ClientSubscriptionProductID == productID.Value).AsNoTracking().OrderBy(mp => mp.Member.LastName);
                memberProductIDList = queryList.Select(mp => mp.ID).ToList();
            }

            ret = DenormaliseMemberData(memberProductIDList, clientID.HasValue ? clientID.Value : 0);

            return ret;
        }

        private List<MemberExportDTO> GetSubscriptionsForExport(int? clientID,
                                                                int? productID,
                                                                DateTime? startDate,
                                                                DateTime? endDate)
        {
            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            List<int> memberProductIDList;

            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository repo = new MemberProductRepository(uow);
                IQueryable<MemberProduct> queryList = repo.GetSubscribedProductQuery(clientID, startDate, endDate).Where(mp => !productID.HasValue || mp.ClientSubscriptionProductID == productID.Value).AsNoTracking().OrderBy(mp => mp.Member.LastName);
                memberProductIDList = queryList.Select(mp => mp.ID).ToList();
            }

            ret = DenormaliseMemberData(memberProductIDList, clientID.HasValue ? clientID.Value : 0);

            return ret;
        }

        private List<MemberExportDTO> GetBothRenewalAndSubsForExport(int? clientID,
                                                                     int? productID,
                                                                     DateTime? startDate,
                                                                     DateTime? endDate)
        {
            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            List<int> memberProductIDList;

            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository repo = new MemberProductRepository(uow);

                IQueryable<MemberProduct> queryList = repo.GetSubscribedProductQuery(clientID, startDate, endDate);
                queryList = queryList.Union(repo.GetRenewedProductQuery(clientID, startDate, endDate));
                queryList = queryList.Where(mp => !productID.HasValue || mp.ClientSubscriptionProductID == productID.Value).AsNoTracking().OrderBy(mp => mp.Member.LastName);

                memberProductIDList = queryList.Select(mp => mp.ID).ToList();
            }

            ret = DenormaliseMemberData(memberProductIDList, clientID.HasValue ? clientID.Value : 0);

            return ret;
        }

        private List<MemberExportDTO> GetPendingSubsForExport(int? clientID,
                                                              int? productID,
                                                              DateTime? startDate,
                                                              DateTime? endDate,
                                                              bool? status)
        {
            if (!clientID.HasValue) throw new NullReferenceException("The pending export must have a client filter specified.");

            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            MenuClientMembershipStatus pendingState = ApplicationServices.EHAProductConfigurationAS.GetDefaultPendingState(clientID.Value);

            if (pendingState == null) throw new NullReferenceException("This client does not have a default pending status defined.");

            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository repo = new MemberProductRepository(uow);

                IQueryable<MemberProduct> queryList = repo.GetPendingProductQuery(clientID.Value, pendingState.ID, status, productID, startDate, endDate);
                queryList = queryList.AsNoTracking().OrderBy(mp => mp.Member.LastName);

                List<int> memberProductIDList = queryList.Select(mp => mp.ID).ToList();

                ret = DenormaliseMemberData(memberProductIDList, clientID.Value);
            }

            return ret;
        }

        private List<MemberExportDTO> DenormaliseMemberData(List<int> memberProductIDList, int clientID)
        {
            mAffectedMemberIDs = new List<int>();

            List<MemberExportDTO> ret = new List<MemberExportDTO>();
            MemberExportReferenceData refData = new MemberExportReferenceData();

            refData.LoadReferenceData(clientID);

            int pageCount = (int)Math.Round(Math.Truncate((memberProductIDList.Count + ExportQueryPageSize - 1) / (double)ExportQueryPageSize));
            int currPAge = 1;

            while (currPAge <= pageCount)
            {
                int offset = (currPAge - 1) * ExportQueryPageSize;
                List<int> pageIDs = memberProductIDList.Skip(offset).Take(ExportQueryPageSize).ToList();

                MemberExportPageMemberData memberData = new MemberExportPageMemberData();
                memberData.LoadMemberData(pageIDs);

                MemberExportPageLookupData lookupData = new MemberExportPageLookupData();
                lookupData.LoadLookupData(memberData);

                foreach (int mpID in pageIDs)
                {
                    ret.Add(TransposeExport(memberData.GetProductMemberData(mpID), lookupData, refData));
                }

                mAffectedMemberIDs.AddRange(memberData.GetMemberIDList());

                currPAge = currPAge + 1;
            }

            return ret;
        }

        private MemberExportDTO TransposeExport(MemberExportProductMemberData memberData,
                                                MemberExportPageLookupData lookupData,
                                                MemberExportReferenceData referenceData)
        {
            MemberExportDTO ret = new MemberExportDTO();

            if (memberData.CurrentMember != null && memberData.CurrentMemberProduct != null)
            {
                ret.Title = referenceData.GetSalutationName(memberData.CurrentMember.SalutationID);
                ret.FirstName = memberData.CurrentMember.FirstName;
                ret.LastName = memberData.CurrentMember.LastName;
                ret.Status = memberData.CurrentMemberProduct.Status ? "Active" : "Inactive";
                ret.JoinDate = memberData.CurrentMemberProduct.JoinDate.HasValue ? memberData.CurrentMemberProduct.JoinDate.Value.ToString("dd/MM/yyyy") : string.Empty;
                ret.TemporaryMemberNo = memberData.CurrentMember.TempMemberNumber;
                ret.ClientMemberNo = memberData.CurrentMember.ClientMemberNumber;
                ret.Phone = memberData.CurrentMember.Phone;
                ret.Mobile = memberData.CurrentMember.Mobile;
                ret.Email = memberData.CurrentMember.Email;
                ret.MembershipLevel = memberData.CurrentMember.ClientMembershipLevel;
                ret.Gender = memberData.CurrentMember.Gender == "M" ? "Male" :
                                (memberData.CurrentMember.Gender == "F" ? "Female" : memberData.CurrentMember.Gender);
                ret.DateOfBirth = memberData.CurrentMember.DateOfBirth.HasValue ? memberData.CurrentMember.DateOfBirth.Value.ToString("dd/MM/yyyy") : string.Empty;
                ret.NewMemberSignup = memberData.CurrentMember.ExistingClientMember.HasValue ? (memberData.CurrentMember.ExistingClientMember.Value ? "No" : "Yes") : "No";
                ret.JoinedAtIncident = memberData.CurrentMemberProduct.JoinedAtIncident.HasValue ? (memberData.CurrentMemberProduct.JoinedAtIncident.Value ? "Yes" : "No") : "No";

                vw_MemberAddressSearch memberAddress = memberData.GetFirstActiveAddress(memberData.CurrentMemberProduct.ID);

                if (memberAddress != null)
                {
                    ret.StreetNo = memberAddress.StreetNumber;
                    ret.StreetName = memberAddress.StreetName;
                    ret.StreetType = memberAddress.StreetType;
                    ret.StreetSuffix = memberAddress.StreetSuffix;
                    ret.DeliveryPointID = memberAddress.DeliveryPointID;
                    ret.Suburb = memberAddress.Suburb;
                    ret.PostCode = memberAddress.PostCode;
                    ret.State = memberAddress.State;
                    ret.Zone = lookupData.GetZoneNameBySuburbID(memberAddress.SuburbID);
                }

                ret.ReferralSource = referenceData.GetReferralTypeName(memberData.CurrentMemberProduct.ReferralSourceID);
                ret.SubscriptionVoucher = string.Empty;

                List<MemberPayment> subscriptionPayments = memberData.GetSuccessfulPaymentCollectedPayments(memberData.CurrentMemberProduct.ID);
                decimal subscriptionTotalPayment = 0.0m;

                if (subscriptionPayments != null)
                {
                    subscriptionTotalPayment = subscriptionPayments.Sum(x => x.Amount);

                    MemberPayment mostRecentPayment = subscriptionPayments.OrderByDescending(mp => mp.ID).FirstOrDefault();

                    if (mostRecentPayment != null)
                    {
                        MemberPayment paymentVoucher = memberData.GetLastSuccessfulVoucherAppliedPayment(memberData.CurrentMemberProduct.ID);

                        if (paymentVoucher != null)
                        {
                            ret.SubscriptionVoucher = paymentVoucher.TransactionReference;
                            ret.SubscriptionDiscount = Microsoft.VisualBasic.Strings.FormatCurrency(Math.Abs(paymentVoucher.Amount));
                            subscriptionTotalPayment = decimal.Subtract(subscriptionTotalPayment, Math.Abs(paymentVoucher.Amount));
                        }
                    }
                }

                ret.Payment = Microsoft.VisualBasic.Strings.FormatCurrency(subscriptionTotalPayment);

                List<MemberPayment> renewalPayments = memberData.GetSuccessfulRenewalCollectedPayments(memberData.CurrentMemberProduct.ID);
                decimal renewalCostPayment = 0.0m;

                if (renewalPayments != null)
                {
                    renewalCostPayment = renewalPayments.Sum(x => x.Amount);

                    ret.LastRenewalVoucher = string.Empty;

                    MemberPayment mostRecentRenewal = renewalPayments.OrderByDescending(mp => mp.ID).FirstOrDefault();

                    if (mostRecentRenewal != null)
                    {
                        MemberPayment renewalVoucher = memberData.GetLastSuccessfulVoucherAppliedPayment(mostRecentRenewal.MemberProductID);

                        if (renewalVoucher != null)
                        {
                            ret.LastRenewalVoucher = renewalVoucher.TransactionReference;
                            ret.LastRenewalDiscount = Microsoft.VisualBasic.Strings.FormatCurrency(Math.Abs(renewalVoucher.Amount));
                            renewalCostPayment = decimal.Subtract(renewalCostPayment, Math.Abs(renewalVoucher.Amount));
                        }
                    }
                }

                ret.RenewalPayments = Microsoft.VisualBasic.Strings.FormatCurrency(renewalCostPayment);
                ret.SignupSource = referenceData.GetSourceName(memberData.CurrentMemberProduct.SourceID);
                ret.ClientReferralCode = memberData.CurrentMemberProduct.ClientReferrerCode;
                ret.RenewalDate = memberData.CurrentMemberProduct.MembershipRenewalDate.HasValue ? memberData.CurrentMemberProduct.MembershipRenewalDate.Value.ToString("dd/MM/yyyy") : string.Empty;
                ret.ClientStatus = referenceData.GetClientStatusName(memberData.CurrentMemberProduct.ClientStatusID);
                ret.YearsSubscribed = memberData.GetProductCyclesSubscribed(memberData.CurrentMemberProduct.ID).ToString();

                if (memberData.CurrentMemberProduct.SourceID == Convert.ToInt32(eSource.CallScripter))
                {
                    MemberCall call1 = memberData.GetFirstCall(memberData.CurrentMember.ID);

                    if (call1 == null)
                    {
                        ret.Consultant = string.Empty;
                    }
                    else
                    {
                        // This is a member sale via phone - get the details of the Call Scripter session which was used to generate it
                        ret.Consultant = lookupData.GetCallScripterConsultant(call1.ScriptSessionID);
                    }
                }
                else if (memberData.CurrentMemberProduct.SourceID == Convert.ToInt32(eSource.Partner))
                {
                    ret.Consultant = string.Empty;
                }
                else
                {
                    MemberSession session1 = memberData.GetFirstSession(memberData.CurrentMember.ID);

                    if (session1 == null)
                    {
                        ret.Consultant = string.Empty;
                    }
                    else
                    {
                        ret.Consultant = lookupData.GetPortalConsultant(memberData.CurrentMemberProduct.InsertedByID);
                    }
                }

                MemberRenewal latestRenewal = memberData.GetLastRenewal(memberData.CurrentMemberProduct.ID);

                if (latestRenewal != null)
                {
                    ret.LastRenewalSource = referenceData.GetSourceName(latestRenewal.SourceID);

                    if (latestRenewal.SourceID == Convert.ToInt32(eSource.Partner))
                    {
                        ret.LastRenewalConsultant = string.Empty;
                    }
                    else
                    {
                        ret.LastRenewalConsultant = lookupData.GetPortalConsultant(latestRenewal.InsertedByID);
                    }

                    ret.LastRenewalPaidDate = latestRenewal.InsertedDate.ToString("dd/MM/yyyy");
                    ret.LastRenewalDays = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day, latestRenewal.DateRenewalDue, latestRenewal.InsertedDate, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1).ToString();
                }
                else
                {
                    ret.LastRenewalConsultant = string.Empty;
                    ret.LastRenewalSource = string.Empty;
                }

                int lifetimeContacts = memberData.GetLifetimeCallouts(memberData.CurrentMemberProduct.ID);
                int subscriptionPeriodContacts = memberData.GetCurrentSubscriptionPeriodCallouts(memberData.CurrentMemberProduct);

                ret.LifetimeCallouts = lifetimeContacts.ToString();
                ret.SubscriptionCallouts = subscriptionPeriodContacts.ToString();
                ret.SubscriptionID = memberData.CurrentMember.ID.ToString();
                ret.SubscriptionProductID = memberData.CurrentMemberProduct.ID.ToString();
                ret.ProductName = referenceData.GetProductName(memberData.CurrentMemberProduct.ClientSubscriptionProductID);
                ret.ProductManager = referenceData.GetProductManagerName(memberData.CurrentMemberProduct.ClientSubscriptionProductID);
            }

            return ret;
        }

        private bool CheckClientUser(int userID, int? clientFilter, bool extractRequestedByUser)
        {
            if (!clientFilter.HasValue) throw new NullReferenceException("A client company filter must be provided for the subscription export");

            if (extractRequestedByUser)
            {
                int? userClientCompanyID = UserAS.GetClientCompanyID(userID);

                if (userClientCompanyID.HasValue && userClientCompanyID.Value != clientFilter.Value)
                    throw new EasyLinkAuthenticationException(string.Format("The user {0} does not have permission to export this client company {1}", userID.ToString(), clientFilter.Value.ToString()));
            }

            return true;
        }

        private string GetCSV(List<MemberExportDTO> data)
        {
            StringBuilder ret = new StringBuilder();

            if (_Params.GenerateHeader) ret.AppendLine(GenerateCSVHeader());

            foreach (MemberExportDTO row in data)
            {
                ret.AppendFormat("{0}", row.ToCSV());
                ret.AppendLine();
            }

            return ret.ToString();
        }

        private string GenerateCSVHeader()
        {
            StringBuilder ret = new StringBuilder();
            MemberExportDTO dto = new MemberExportDTO();
            System.Reflection.PropertyInfo[] properties = dto.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo prop in properties)
            {
                ret.Append(PropertyHelper<MemberExportDTO>.GetPropertyAttributeValue<object, ColumnAttribute, string>(prop, a => a.Name).Replace(" ", "_"));
                ret.Append(",");
            }

            ret.Length = ret.Length - 1;

            return ret.ToString();
        }

        public class MemberExportParameters : IDataTransformParameters
        {
            public MemberExportParameters()
            {
            }

            public string Filename { get; set; }
            public bool GenerateHeader { get; set; }
            public string SuperType { get; set; }

            public bool UserRequested { get; set; }

            public int UserID { get; set; }

            [ScheduledExtractParam("Client Comany", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetClientCompanyFilter")]
            public int? ClientFilter { get; set; }

            [ScheduledExtractParam("Subscription Product", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetProductFilter")]
            public int? ProductFilter { get; set; }

            [ScheduledExtractParam("Status", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetStatusFilter")]
            public string ScheduledExtractStatusFilter
            {
                get
                {
                    if (!StatusFilter.HasValue) return string.Empty; else if (StatusFilter.Value) return "1"; else return "0";
                }
                set
                {
                    if (string.IsNullOrWhiteSpace(value)) StatusFilter = null; else if (value == "1") StatusFilter = true; else StatusFilter = false;
                }
            }

            public bool? StatusFilter { get; set; }

            [ScheduledExtractParam("Search Text", ScheduledExtractParamAttribute.ControlTypes.TextBox)]
            public string SearchText { get; set; }

            [ScheduledExtractParam("Date Range", ScheduledExtractParamAttribute.ControlTypes.DateRangePicker)]
            public DateTime? StartDate { get; set; }

            public DateTime? EndDate { get; set; }

            [ScheduledExtractParam("Export Type", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetExportTypeFilter")]
            public MemberExportType ExportType { get; set; }

            public IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings,
                                                                               DateTime extractGenerationTimestamp)
            {
                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty).Replace(".XLS", string.Empty).Replace(".XLSX", string.Empty);
                if (reportSettings.RunDateInFilename) reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}", extractGenerationTimestamp.ToString("dd_MMM_yyyy"));

                if (reportSettings.ExtractAsCSV) reportSettings.FileName += ".CSV"; else reportSettings.FileName += ".XLSX";

                this.Filename = reportSettings.FileName;

                ReportGenerationSettings.DateRange dates = reportSettings.GetQueryDateRange(extractGenerationTimestamp);

                this.StartDate = dates.StartDate;
                this.EndDate = dates.EndDate;

                return this;
            }

            public string Serialize()
            {
                System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(this.GetType());

                using (System.IO.StringWriter sww = new System.IO.StringWriter())
                {
                    x.Serialize(sww, this);
                    return sww.ToString();
                }
            }
        }

        public enum MemberExportType
        {
            Basic = 1,
            RenewalForecastExpiry = 2,
            RenewalForecastEntry = 3,
            Renewals = 4,
            Subscriptions = 5,
            RenewalsAndSubscriptions = 6,
            PendingSubscriptions = 7
        }

        public const int ExportQueryPageSize = 1000;

        private class MemberExportReferenceData
        {
            #region "Private Fields"
            private SortedList<int, string> _SourceLookup;
            private SortedList<int, string> _SalutationLookup;
            private SortedList<int, string> _ReferralLookup;
            private SortedList<int, string> _ClientStatusLookup;
            private SortedList<int, string> _ClientProductLookup;
            private SortedList<int, EasyLinkKVP<int, string>> _ProductManagerLookup;
            #endregion

            public MemberExportReferenceData()
            {
                this.SourceLookup = null;
                this.SalutationLookup = null;
                this.ReferralLookup = null;
                this.ClientStatusLookup = null;
                this.ClientProductLookup = null;
                this.ProductManagerLookup = null;
            }

            protected internal SortedList<int, string> SourceLookup
            {
                get
                {
                    return _SourceLookup;
                }
                set
                {
                    _SourceLookup = value;
                }
            }

            protected internal SortedList<int, string> SalutationLookup
            {
                get
                {
                    return _SalutationLookup;
                }
                set
                {
                    _SalutationLookup = value;
                }
            }

            protected internal SortedList<int, string> ReferralLookup
            {
                get
                {
                    return _ReferralLookup;
                }
                set
                {
                    _ReferralLookup = value;
                }
            }

            protected internal SortedList<int, string> ClientStatusLookup
            {
                get
                {
                    return _ClientStatusLookup;
                }
                set
                {
                    _ClientStatusLookup = value;
                }
            }

            protected internal SortedList<int, string> ClientProductLookup
            {
                get
                {
                    return _ClientProductLookup;
                }
                set
                {
                    _ClientProductLookup = value;
                }
            }

            protected internal SortedList<int, EasyLinkKVP<int, string>> ProductManagerLookup
            {
                get
                {
                    return _ProductManagerLookup;
                }
                set
                {
                    _ProductManagerLookup = value;
                }
            }

            protected internal void LoadReferenceData(int clientCompanyID)
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    // Populate the Source lookup list
                    MenuMemberSourceRepository sourceRepo = new MenuMemberSourceRepository(uow);
                    IQueryable<MenuMemberSource> sourceList = sourceRepo.GetQuery().AsNoTracking().Where(s => s.Status);

                    this.SourceLookup = new SortedList<int, string>(sourceList.Select(s => new { ID = s.ID, Name = s.Name }).ToDictionary(s => s.ID, s => s.Name));

                    // Populate the Salutation lookup list
                    MenuSalutationRepository salutationRepo = new MenuSalutationRepository(uow);
                    IQueryable<MenuSalutation> salutationList = salutationRepo.GetQuery().AsNoTracking();

                    this.SalutationLookup = new SortedList<int, string>(salutationList.Select(s => new { ID = s.ID, Name = s.Name }).ToDictionary(s => s.ID, s => s.Name));

                    // Populate the Referral Source lookup list
                    MenuReferralSourceRepository referralRepo = new MenuReferralSourceRepository(uow);
                    IQueryable<MenuReferralSource> referralList = referralRepo.GetQuery().AsNoTracking();

                    this.ReferralLookup = new SortedList<int, string>(referralList.Select(r => new { ID = r.ID, Name = r.Name }).ToDictionary(r => r.ID, r => r.Name));

                    // Populate the Client Status lookup list
                    MenuClientMembershipStatusRepository statusRepo = new MenuClientMembershipStatusRepository(uow);

                    IQueryable<MenuClientMembershipStatus> statusList = statusRepo.GetQuery().AsNoTracking().Where(s => s.ClientCompanyID == clientCompanyID);

                    this.ClientStatusLookup = new SortedList<int, string>(statusList.Select(s => new { ID = s.ID, ClientStatus = s.ClientStatus }).ToDictionary(s => s.ID, s => s.ClientStatus));

                    // Populate the product lookup list
                    MenuClientSubscriptionProductRepository prodRepo = new MenuClientSubscriptionProductRepository(uow);
                    IQueryable<MenuClientSubscriptionProduct> prodList = prodRepo.GetQueryByClient(clientCompanyID).AsNoTracking();

                    this.ClientProductLookup = new SortedList<int, string>(prodList.Select(p => new { ID = p.ID, Name = p.Name }).ToDictionary(p => p.ID, p => p.Name));

                    // Populate the product managers
                    ProductManagerRepository pmRepo = new ProductManagerRepository(uow);

                    this.ProductManagerLookup = pmRepo.GetLookupByClientID(clientCompanyID);
                }
            }

            protected internal string GetSourceName(int sourceID)
            {
                string ret = string.Empty;
                if (this.SourceLookup != null) this.SourceLookup.TryGetValue(sourceID, out ret);
                return ret;
            }

            protected internal string GetSalutationName(int salutationID)
            {
                string ret = string.Empty;
                if (this.SalutationLookup != null) this.SalutationLookup.TryGetValue(salutationID, out ret);
                return ret;
            }

            protected internal string GetReferralTypeName(int? referralID)
            {
                string ret = string.Empty;
                if (referralID.HasValue) if (this.ReferralLookup != null) this.ReferralLookup.TryGetValue(referralID.Value, out ret);
                return ret;
            }

            protected internal string GetClientStatusName(int? clientStatusID)
            {
                string ret = string.Empty;
                if (clientStatusID.HasValue) if (this.ClientStatusLookup != null) this.ClientStatusLookup.TryGetValue(clientStatusID.Value, out ret);
                return ret;
            }

            protected internal string GetProductName(int productID)
            {
                string ret = string.Empty;
                if (this.ClientProductLookup != null) this.ClientProductLookup.TryGetValue(productID, out ret);
                return ret;
            }

            protected internal string GetProductManagerName(int productID)
            {
                string ret = string.Empty;
                EasyLinkKVP<int, string> pmKVD = null;
                if (this.ProductManagerLookup != null) if (this.ProductManagerLookup.TryGetValue(productID, out pmKVD)) ret = pmKVD.Value;
                return ret;
            }
        }

        protected internal abstract class MemberExportBaseMemberData
        {
            #region "Private Fields"
            private List<vw_MemberAddressSearch> _MemberAddressList;
            private List<MemberJob> _MemberJobList;
            private List<MemberRenewal> _MemberRenewalList;
            private List<MemberCall> _MemberCallList;
            private List<MemberSession> _MemberSessionList;
            private List<MemberPayment> _MemberPaymentList;
            #endregion

            protected MemberExportBaseMemberData()
            {
                this.MemberAddressList = null;
                this.MemberJobList = null;
                this.MemberRenewalList = null;
                this.MemberCallList = null;
                this.MemberSessionList = null;
                this.MemberPaymentList = null;
            }

            protected internal List<vw_MemberAddressSearch> MemberAddressList
            {
                get
                {
                    return _MemberAddressList;
                }
                set
                {
                    _MemberAddressList = value;
                }
            }

            protected internal List<MemberJob> MemberJobList
            {
                get
                {
                    return _MemberJobList;
                }
                set
                {
                    _MemberJobList = value;
                }
            }

            protected internal List<MemberRenewal> MemberRenewalList
            {
                get
                {
                    return _MemberRenewalList;
                }
                set
                {
                    _MemberRenewalList = value;
                }
            }

            protected internal List<MemberCall> MemberCallList
            {
                get
                {
                    return _MemberCallList;
                }
                set
                {
                    _MemberCallList = value;
                }
            }

            protected internal List<MemberSession> MemberSessionList
            {
                get
                {
                    return _MemberSessionList;
                }
                set
                {
                    _MemberSessionList = value;
                }
            }

            protected internal List<MemberPayment> MemberPaymentList
            {
                get
                {
                    return _MemberPaymentList;
                }
                set
                {
                    _MemberPaymentList = value;
                }
            }

            protected internal vw_MemberAddressSearch GetFirstActiveAddress(int memberProductID)
            {
                if (MemberAddressList != null)
                {
                    return MemberAddressList.Where(_ma => _ma.AddressStatus && _ma.MemberProductID.HasValue && _ma.MemberProductID.Value == memberProductID).Select(_ma => _ma).FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }

            protected internal List<MemberPayment> GetSuccessfulPaymentCollectedPayments(int memberProductID)
            {
                if (MemberPaymentList != null)
                {
                    return MemberPaymentList.Where(_mp => _mp.MemberProductID == memberProductID && _mp.TransactionSucceeded && _mp.PaymentTypeID == 1).Select(_mp => _mp).ToList();
                }
                else
                {
                    return null;
                }
            }

            protected internal MemberPayment GetLastSuccessfulVoucherAppliedPayment(int memberProductID)
            {
                if (MemberPaymentList != null)
                {
                    return MemberPaymentList.Where(_mp => _mp.MemberProductID == memberProductID && _mp.TransactionSucceeded && _mp.PaymentTypeID == 4).OrderByDescending(_mp => _mp.ID).Select(_mp => _mp).FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }

            protected internal List<MemberPayment> GetSuccessfulRenewalCollectedPayments(int memberProductID)
            {
                if (MemberPaymentList != null)
                {
                    return MemberPaymentList.Where(_mp => _mp.MemberProductID == memberProductID && _mp.TransactionSucceeded && _mp.PaymentTypeID == 3).Select(_mp => _mp).ToList();
                }
                else
                {
                    return null;
                }
            }

            protected internal int GetProductCyclesSubscribed(int memberProductID)
            {
                if (MemberRenewalList != null)
                {
                    return MemberRenewalList.Where(_mr => _mr.MemberProductID == memberProductID && _mr.IsDeleted == false && _mr.ActionRequired == false).Select(_mr => _mr).Count() + 1;
                }
                else
                {
                    return 1;
                }
            }

            protected internal MemberCall GetFirstCall(int memberID)
            {
                if (MemberCallList != null)
                {
                    return MemberCallList.Where(_mc => _mc.MemberID == memberID).Select(_mc => _mc).FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }

            protected internal MemberSession GetFirstSession(int memberID)
            {
                if (MemberSessionList != null)
                {
                    return MemberSessionList.Where(_ms => _ms.MemberID == memberID).Select(_ms => _ms).FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }

            protected internal int GetLifetimeCallouts(int memberProductID)
            {
                if (MemberJobList != null)
                {
                    return MemberJobList.Where(_mj => _mj.MemberProductID == memberProductID).Select(_mj => _mj.ID).Count();
                }
                else
                {
                    return 0;
                }
            }

            protected internal int GetCurrentSubscriptionPeriodCallouts(MemberProduct mp)
            {
                if (MemberJobList != null)
                {
                    if (mp.MembershipRenewalDate.HasValue)
                    {
                        DateTime currentYearsEnd = mp.MembershipRenewalDate.Value;
                        DateTime currentYearsFromDate = currentYearsEnd.AddYears(-1);

                        return MemberJobList.Where(_mj => _mj.MemberProductID == mp.ID && DateTime.Compare(_mj.InsertedDate, currentYearsFromDate) >= 0 && DateTime.Compare(_mj.InsertedDate, currentYearsEnd) <= 0).Select(_mj => _mj.ID).Count();
                    }
                }

                return 0;
            }

            protected internal MemberRenewal GetLastRenewal(int memberProductID)
            {
                if (MemberRenewalList != null)
                {
                    return MemberRenewalList.Where(_mr => _mr.IsDeleted == false && _mr.MemberProductID == memberProductID).OrderByDescending(_mr => _mr.ID).FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
        }

        protected internal class MemberExportPageMemberData : MemberExportBaseMemberData
        {
            #region "Private Fields"
            private List<MemberProduct> _MemberProductList;
            private List<Member> _MemberList;
            #endregion

            public MemberExportPageMemberData()
            {
                this.MemberProductList = null;
                this.MemberList = null;
            }

            protected internal List<MemberProduct> MemberProductList
            {
                get
                {
                    return _MemberProductList;
                }
                set
                {
                    _MemberProductList = value;
                }
            }

            protected internal List<Member> MemberList
            {
                get
                {
                    return _MemberList;
                }
                set
                {
                    _MemberList = value;
                }
            }

            protected internal void LoadMemberData(List<int> memberProductPageIDs)
            {
                if (memberProductPageIDs != null)
                {
                    using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
                    {
                        // Filter the member products who are in our current set
                        MemberProductRepository mpRepo = new MemberProductRepository(uow);
                        IQueryable<MemberProduct> mpQuery = mpRepo.GetQuery().AsNoTracking();
                        this.MemberProductList = mpQuery.Where(mp => memberProductPageIDs.Contains(mp.ID)).ToList();

                        List<int> memberIDList = MemberProductList.Select(mp => mp.MemberID).Distinct().ToList();

                        // Filter our member list by the member IDs we have loaded
                        MemberRepository memberRepo = new MemberRepository(uow);
                        IQueryable<Member> memberQuery = memberRepo.GetQuery().AsNoTracking();
                        this.MemberList = memberQuery.Where(m => memberIDList.Contains(m.ID)).ToList();

                        vw_AddressRepository addressRepo = new vw_AddressRepository(uow);
                        IQueryable<vw_MemberAddressSearch> addressQuery = addressRepo.GetQuery().AsNoTracking();
                        this.MemberAddressList = addressQuery.Where(ma => ma.MemberProductID.HasValue && memberProductPageIDs.Contains(ma.MemberProductID.Value)).ToList();

                        MemberRenewalRepository renewalRepo = new MemberRenewalRepository(uow);
                        IQueryable<MemberRenewal> renewalQuery = renewalRepo.GetQuery().AsNoTracking();
                        this.MemberRenewalList = renewalQuery.Where(mr => memberProductPageIDs.Contains(mr.MemberProductID)).ToList();

                        MemberJobRepository jobRepo = new MemberJobRepository(uow);
                        IQueryable<MemberJob> jobQuery = jobRepo.GetQuery().AsNoTracking();
                        List<int> jobIDList = jobQuery.Where(mj => memberProductPageIDs.Contains(mj.MemberProductID)).Select(mj => mj.JobID).Distinct().ToList();

                        JobRepository eaJobRepo = new JobRepository(uow);
                        IQueryable<EHAJobView> eaJobQuery = eaJobRepo.GetQuery().AsNoTracking();
                        List<int> callJobIDs = eaJobQuery.Where(j => jobIDList.Contains(j.ID) &&
                                                                     j.Status.HasValue && j.Status.Value != (int)Enums.JobStatus.Cancel && j.JC_Code != "CANCEL" &&
                                                                     j.JC_Code != "DROPOUT" && j.JC_Code != "DROPOUT-DRATERIO").Select(j => j.ID).ToList();

                        this.MemberJobList = jobQuery.Where(mj => callJobIDs.Contains(mj.JobID)).ToList();

                        MemberCallRepository callRepo = new MemberCallRepository(uow);
                        IQueryable<MemberCall> callQuery = callRepo.GetQuery().AsNoTracking();
                        this.MemberCallList = callQuery.Where(mc => memberIDList.Contains(mc.MemberID)).ToList();

                        MemberSessionRepository sessRepo = new MemberSessionRepository(uow);
                        IQueryable<MemberSession> sessQuery = sessRepo.GetQuery().AsNoTracking();
                        this.MemberSessionList = sessQuery.Where(ms => memberIDList.Contains(ms.MemberID)).ToList();

                        MemberPaymentRepository paymentRepo = new MemberPaymentRepository(uow);
                        IQueryable<MemberPayment> paymentQuery = paymentRepo.GetQuery().AsNoTracking();
                        this.MemberPaymentList = paymentQuery.Where(mp => memberProductPageIDs.Contains(mp.MemberProductID)).ToList();
                    }
                }
            }

            protected internal MemberExportProductMemberData GetProductMemberData(int memberProductID)
            {
                MemberExportProductMemberData ret = new MemberExportProductMemberData();

                ret.CurrentMemberProduct = MemberProductList.Where(_mp => _mp.ID == memberProductID).Select(_mp => _mp).FirstOrDefault();

                if (ret.CurrentMemberProduct != null)
                    ret.CurrentMember = MemberList.Where(_m => _m.ID == ret.CurrentMemberProduct.MemberID).Select(_m => _m).FirstOrDefault();

                ret.MemberAddressList = MemberAddressList.Where(_ma => _ma.MemberProductID.HasValue && _ma.MemberProductID.Value == memberProductID).ToList();

                ret.MemberRenewalList = MemberRenewalList.Where(_mr => _mr.MemberProductID == memberProductID).Select(_mr => _mr).ToList();
                ret.MemberJobList = MemberJobList.Where(_mj => _mj.MemberProductID == memberProductID).Select(_mj => _mj).ToList();
                ret.MemberPaymentList = MemberPaymentList.Where(_mp => _mp.MemberProductID == memberProductID).Select(_mp => _mp).ToList();

                if (ret.CurrentMember != null)
                {
                    ret.MemberCallList = MemberCallList.Where(_mc => _mc.MemberID == ret.CurrentMember.ID).Select(_mc => _mc).ToList();
                    ret.MemberSessionList = MemberSessionList.Where(_ms => _ms.MemberID == ret.CurrentMember.ID).Select(_ms => _ms).ToList();
                }

                return ret;
            }

            protected internal List<int> GetMemberIDList()
            {
                if (MemberList != null)
                {
                    return MemberList.Select(m => m.ID).ToList();
                }
                else
                {
                    return new List<int>();
                }
            }
        }

        protected internal class MemberExportProductMemberData : MemberExportBaseMemberData
        {
            #region "Private Fields"
            private MemberProduct _CurrentMemberProduct;
            private Member _CurrentMember;
            #endregion

            public MemberExportProductMemberData()
            {
            }

            protected internal MemberProduct CurrentMemberProduct
            {
                get
                {
                    return _CurrentMemberProduct;
                }
                set
                {
                    _CurrentMemberProduct = value;
                }
            }

            protected internal Member CurrentMember
            {
                get
                {
                    return _CurrentMember;
                }
                set
                {
                    _CurrentMember = value;
                }
            }
        }

        private class MemberExportPageLookupData
        {
            #region "Private Fields"
            private SortedList<int, string> _CallMetaData;
            private SortedList<int, string> _UserMetaData;
            private SortedList<int, string> _SuburbZoneMetaData;
            #endregion

            public MemberExportPageLookupData()
            {
                this.CallMetaData = null;
                this.UserMetaData = null;
                this.SuburbZoneMetaData = null;
            }

            protected internal SortedList<int, string> CallMetaData
            {
                get
                {
                    return _CallMetaData;
                }
                set
                {
                    _CallMetaData = value;
                }
            }

            protected internal SortedList<int, string> UserMetaData
            {
                get
                {
                    return _UserMetaData;
                }
                set
                {
                    _UserMetaData = value;
                }
            }

            protected internal SortedList<int, string> SuburbZoneMetaData
            {
                get
                {
                    return _SuburbZoneMetaData;
                }
                set
                {
                    _SuburbZoneMetaData = value;
                }
            }

            protected internal void LoadLookupData(MemberExportPageMemberData pageMemberData)
            {
                if (pageMemberData != null)
                {
                    this.LoadSuburbs(pageMemberData);
                    this.LoadCallMetaData(pageMemberData);
                    this.LoadUserMetaData(pageMemberData);
                }
            }

            protected internal string GetZoneNameBySuburbID(int suburbID)
            {
                string ret = string.Empty;
                if (this.SuburbZoneMetaData != null) this.SuburbZoneMetaData.TryGetValue(suburbID, out ret);
                return ret;
            }

            protected internal string GetCallScripterConsultant(int scriptSessionID)
            {
                string ret = string.Empty;
                if (this.CallMetaData != null) this.CallMetaData.TryGetValue(scriptSessionID, out ret);
                return ret;
            }

            protected internal string GetPortalConsultant(int userID)
            {
                string ret = string.Empty;
                if (this.UserMetaData != null) this.UserMetaData.TryGetValue(userID, out ret);
                return ret;
            }

            private void LoadSuburbs(MemberExportPageMemberData pageMemberData)
            {
                if (pageMemberData.MemberAddressList != null)
                {
                    using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
                    {
                        MenuSuburbRepository suburbRepo = new MenuSuburbRepository(uow);
                        List<int> suburbIDList = pageMemberData.MemberAddressList.Select(_ma => _ma.SuburbID).Distinct().ToList();
                        IQueryable<MenuCountryStateCitySuburb> suburbQuery = suburbRepo.GetQueryByIDList(suburbIDList).AsNoTracking();
                        var suburbMetaList = suburbQuery.Select(s => new
                        {
                            SuburbID = s.ID,
                            ZoneName = s.MenuZone == null ? string.Empty : s.MenuZone.Name
                        });

                        this.SuburbZoneMetaData = new SortedList<int, string>(suburbMetaList.ToDictionary(s => s.SuburbID, s => s.ZoneName));
                    }
                }
            }

            private void LoadCallMetaData(MemberExportPageMemberData pageMemberData)
            {
                if (pageMemberData.MemberCallList != null)
                {
                    this.CallMetaData = new SortedList<int, string>();
                }
            }

            private void LoadUserMetaData(MemberExportPageMemberData pageMemberData)
            {
                if (pageMemberData.MemberSessionList != null)
                {
                    using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
                    {
                        SessionRepository sessionRepo = new SessionRepository(uow);
                        UserRepository userRepo = new UserRepository(uow);
                        ClientUserRepository clientUserRepo = new ClientUserRepository(uow);

                        List<int> psSessionIDList = pageMemberData.MemberSessionList.Select(_ms => _ms.SessionID).Distinct().ToList();
                        List<Session> psSessionList = sessionRepo.GetQuery().AsNoTracking().Where(_s => psSessionIDList.Contains(_s.ID)).ToList();
                        List<Session> psSessions = psSessionList.Where(_s => _s.SourceID == (int)eSource.Partner).Select(_s => _s).ToList();
                        List<int> psUserIDList = psSessions.Where(_s => _s.UserID.HasValue).Select(_s => _s.UserID.Value).Distinct().ToList();
                        IQueryable<Users> psUsers = userRepo.GetQueryByIDList(psUserIDList).AsNoTracking();
                        var psUserMetaList = psUsers.Select(u => new
                        {
                            UserID = u.ID,
                            Name = string.Concat(u.FirstName, " ", u.LastName)
                        }).ToList();

                        List<Session> isSessions = psSessionList.Where(_s => _s.SourceID >= (int)eSource.EAAU).Select(_s => _s).ToList();
                        List<int> isUserIDList = isSessions.Where(_s => _s.UserID.HasValue).Select(_s => _s.UserID.Value).Distinct().ToList();
                        IQueryable<ClientCompanyUser> isUsers = clientUserRepo.GetQueryByIDList(isUserIDList).AsNoTracking();
                        var isUserMetaList = isUsers.Select(u => new
                        {
                            UserID = u.ID,
                            Name = string.Concat(u.FirstName, " ", u.LastName)
                        }).ToList();

                        var userMetaList = psUserMetaList.Union(isUserMetaList);

                        this.UserMetaData = new SortedList<int, string>(userMetaList.ToDictionary(u => u.UserID, u => u.Name));
                    }
                }
            }
        }
    }
}
