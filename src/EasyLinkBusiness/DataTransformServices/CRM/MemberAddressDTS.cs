using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using EasyLinkBusiness.DataAccess.Repository.Job;
using System.Linq.Expressions;

namespace EasyLinkBusiness.DataTransformServices.CRM
{
    public class MemberAddressDTS : IDataTransFormService, IDataTransformMemberBased
    {
        public enum MemberAddressExportType
        {
            DuplicateProperty = 1,
            MultipleAddressChanges = 2
        }
        public class MemberAddressExportParams : IDataTransformParameters
        {
            public string Filename { get; set; }
            public bool GenerateHeader { get; set; }
            public string SuperType { get; set; }
            public bool UserRequested { get; set; }
            public int UserID { get; set; }
            [ScheduledExtractParam("Client Company", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetClientCompanyFilter")]
            public int ClientFilterID { get; set; }
            [ScheduledExtractParam("Date Range", ScheduledExtractParamAttribute.ControlTypes.DateRangePicker)]
            public DateTime StartDateFilter { get; set; }
            public DateTime EndDateFilter { get; set; }
            [ScheduledExtractParam("Export Type", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetExportTypeFilter")]
            public MemberAddressExportType ExportType { get; set; }

            public IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
            {
                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", "").Replace(".XLS", "").Replace(".XLSX", "");

                if (reportSettings.RunDateInFilename)
                    reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}", extractGenerationTimestamp.ToString("dd_MMM_yyyy"));

                if (reportSettings.ExtractAsCSV)
                    reportSettings.FileName = reportSettings.FileName + ".CSV";
                else
                    reportSettings.FileName = reportSettings.FileName + ".XLSX";

                Filename = reportSettings.FileName;

                //Dates
                ReportGenerationSettings.DateRange dateRange = reportSettings.GetQueryDateRange(extractGenerationTimestamp);

                StartDateFilter = (dateRange.StartDate.HasValue) ? dateRange.StartDate.Value : DateTime.MinValue;
                EndDateFilter = (dateRange.EndDate.HasValue) ? dateRange.EndDate.Value : DateTime.MaxValue;

                return this;
            }
            public string Serialize()
            {
                XmlSerializer x = new XmlSerializer(this.GetType());
                using (StringWriter sw = new StringWriter())
                {
                    x.Serialize(sw, this);
                    return sw.ToString();
                }
            }
        }

        private MemberAddressExportParams _Params = null;
        public MemberAddressExportParams Params
        {
            get { return _Params; }
        }
        private List<int> _MemberIDList = null;
        public List<int> MemberIDList
        {
            get { return _MemberIDList; }
        }

        public bool CanBeScheduled
        {
            get { return true; }
        }

        #region Functions

        #region Common Functions
        public System.Type GetParameterType()
        {
            return typeof(MemberAddressExportParams);
        }

        public IDataTransformParameters CreateParameterObject()
        {
            MemberAddressExportParams _params = new MemberAddressExportParams();
            _params.SuperType = _params.GetType().AssemblyQualifiedName;
            _params.UserRequested = true;

            return _params;
        }

        public string GenerateTransformAsCSV(IDataTransformParameters _params)
        {
            _Params = CastParams(_params);
            switch (_Params.ExportType)
            {
                case MemberAddressExportType.DuplicateProperty:
                    return GetCSV(DenormaliseMemberDuplicatePropertyData(_Params.ClientFilterID));
                case MemberAddressExportType.MultipleAddressChanges:
                    return GetCSV(DenormaliseMemberMultipleAddressData(_Params.ClientFilterID, _Params.StartDateFilter, _Params.EndDateFilter));
            }

            return null;
        }

        public byte[] GenerateTransformAsExcel(IDataTransformParameters _params)
        {
            _Params = CastParams(_params);

            string filename;
            byte[] result;
            switch (_Params.ExportType)
            {
                case MemberAddressExportType.DuplicateProperty:
                    filename = _Params.Filename;
                    result = GetDuplicatePropertyExport(_Params.UserID, _Params.ClientFilterID, ref filename);
                    _Params.Filename = filename;
                    return result;
                case MemberAddressExportType.MultipleAddressChanges:
                    filename = _Params.Filename;
                    result = GetMulipleAddressChangeExport(_Params.UserID, _Params.ClientFilterID, _Params.StartDateFilter, _Params.EndDateFilter, ref filename);
                    _Params.Filename = filename;
                    return result;
            }

            return null;
        }

        public byte[] GetDuplicatePropertyExport(int userID, int clientFilter, ref string filename)
        {
            filename = string.Format("BRARETRA_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Duplicate_Property");
            return Utilities.ExcelFunctions.GetExcel<DTO.CRM.MemberAddressExportDTO>(
                "BRARETRA Export",
                "Duplicate Properties",
                DenormaliseMemberDuplicatePropertyData(clientFilter),
                null);
        }

        public byte[] GetMulipleAddressChangeExport(int userID, int clientFilter, DateTime startDate, DateTime endDate, ref string filename)
        {
            filename = string.Format("BRARETRA_{1}_{0}.xlsx", DateTime.Now.ToString("ddMMMyyyy_HHmm"), "Multiple_Address_Change");
            return Utilities.ExcelFunctions.GetExcel<DTO.CRM.MemberAddressChangeExportDTO>(
                "BRARETRA Export",
                "Multiple Addresses",
                DenormaliseMemberMultipleAddressData(clientFilter, startDate, endDate),
                null);
        }
        #endregion

        #region IDataTransformDateBasedQueryExtract Functions

        public List<EasyLinkKVP<string, string>> GetClientCompanyFilter(params object[] args)
        {
            int filter = 0;
            if (args != null && args.Length > 0)
                int.TryParse(Conversions.ToString(args[0]), out filter);

            return EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetJALVIRENClientListForDDL(filter, true);
        }

        public List<EasyLinkKVP<string, string>> GetExportTypeFilter(params object[] args)
        {
            List<EasyLinkKVP<string, string>> types = new List<EasyLinkKVP<string, string>>();
            types.Add(new EasyLinkKVP<string, string>() { Key = string.Empty, Value = string.Empty });
            foreach (MemberAddressExportType type in Enum.GetValues(typeof(MemberAddressExportType)))
                types.Add(new EasyLinkKVP<string, string>()
                {
                    Key = ((int)type).ToString(),
                    Value = EasyLinkGlobals.GlobalFunctions.FormatCamelCaseToWords(type.ToString())
                });

            return types;
        }

        #endregion

        #region Data Denormalisations

        MemberAddressExportParams CastParams(IDataTransformParameters _params)
        {
            if (_params is MemberAddressExportParams)
                return (MemberAddressExportParams)_params;
            else
                throw new System.InvalidCastException("The parameters passed in are not of the correct type");
        }

        IEnumerable<MemberAddressChangeExportDTO> DenormaliseMemberMultipleAddressData(int clientID, DateTime startDate, DateTime endDate)
        {
            IEnumerable<MemberAddressChangeExportDTO> denormalisedData;
            List<MemberAddressChangeExportDTO> memberData = new List<MemberAddressChangeExportDTO>();
            try
            {
                _MemberIDList = new List<int>();
                using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    MenuClientSubscriptionProductRepository mcspRepo = new MenuClientSubscriptionProductRepository(uow);
                    List<CRMData.MenuClientSubscriptionProduct> menuClientSubscriptionProduct = mcspRepo.GetQueryByClient(clientID).ToList();

                    MemberAuditRepository memberAuditRepo = new MemberAuditRepository(uow);

                    // get the member products that have had a change to their address in the date range given
                    List<int> memberAuditedAddress = memberAuditRepo.GetMemberAddressAuditListForExport(clientID, startDate, endDate);

                    List<int> memberAuditedSuburbAddress = memberAuditRepo.GetMemberAddressColumnNameAuditListForExport(startDate, endDate, "suburb", memberAuditedAddress);
                    List<int> memberAuditedStreetAddress = memberAuditRepo.GetMemberAddressColumnNameAuditListForExport(startDate, endDate, "street name", memberAuditedAddress);
                    List<int> memberAuditAddresses = memberAuditedSuburbAddress.Union(memberAuditedStreetAddress).Distinct().ToList();
                    memberAuditAddresses.Sort();

                    //transpose data
                    _MemberIDList = new List<int>();
                    int denominator = (int) Math.Round(Math.Truncate((double)(memberAuditAddresses.Count + 1000 - 1) / 1000));
                    for (int i = 1; i <= denominator; i++)
                    {
                        int index = (i - 1) * 1000;
                        List<int> list = memberAuditAddresses.Skip(index).Take(1000).ToList();

                        vw_AddressRepository vw_Addr = new vw_AddressRepository(uow);
                        List<CRMData.vw_MemberAddressSearch> address = vw_Addr.GetAuditMemberAddresses(list);

                        List<int> memberProductIDs = address.Select(ma => (int)ma.MemberProductID).ToList();

                        MemberProductRepository mpRepo = new MemberProductRepository(uow);
                        List<CRMData.MemberProduct> memberProduct = mpRepo.GetMemberProductsForExportByMemberProductID(memberProductIDs);
                        List<int> memberProductID = memberProduct.Select(mp => mp.ID).ToList();

                        MemberJobRepository memberJobRepo = new MemberJobRepository(uow);
                        List<CRMData.MemberJob> _memberJobs = memberJobRepo.GetMemberJobsForExport(memberProductID);
                        List<int> memberJobIDs = _memberJobs.Select(mp => mp.JobID).ToList();

                        JobRepository jobRepo = new JobRepository(uow);
                        List<Models.EHAJobView> _jobView = jobRepo.GetQuery().AsNoTracking().Where(x => memberJobIDs.Contains(x.ID) &&
                                                        x.ClientCompanyID.Value == clientID &&
                                                        x.JC_Code.ToLower() != "dropout" &&
                                                        x.JC_Code.ToLower() != "dropout-draterio" &&
                                                        x.JC_Code.ToLower() != "cancel" &&
                                                        x.JC_DateTime != null &&
                                                        x.JRCVD_DateTime.Value >= startDate &&
                                                        x.JRCVD_DateTime.Value <= endDate).AsNoTracking().ToList();

                        memberData.AddRange(TransposeExport(memberProduct, menuClientSubscriptionProduct, address, _jobView, list, _memberJobs));
                    }
                }
                _MemberIDList = MemberIDList.Distinct().ToList();
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString());
                throw;
            }
            denormalisedData = memberData;
            return denormalisedData;
        }

        List<MemberAddressChangeExportDTO> TransposeExport(List<CRMData.MemberProduct> memberProducts, List<CRMData.MenuClientSubscriptionProduct> mcsp, List<CRMData.vw_MemberAddressSearch> vw_MenuAddressSearch, List<Models.EHAJobView> ehaJobs, List<int> auditTrail, List<CRMData.MemberJob> memberJobs)
        {
            List<MemberAddressChangeExportDTO> memberData = new List<MemberAddressChangeExportDTO>();
            try
            {
                foreach (var item in auditTrail)
                {
                    var menuAddress = vw_MenuAddressSearch.Find(x => x.ID == item);
                    if (menuAddress != null)
                    {
                        var productData = memberProducts.Find(x => x.ID == (menuAddress.MemberProductID ?? 0));
                        if (productData != null)
                        {
                            MemberAddressChangeExportDTO memberTransposed = new MemberAddressChangeExportDTO();
                            memberTransposed.SubscriptionID = productData.MemberID.ToString();
                            memberTransposed.SubscriptionProductID = productData.ID.ToString();
                            memberTransposed.StartDate = !productData.JoinDate.HasValue ? string.Empty : productData.JoinDate.Value.ToString("dd MMM yyyy");
                            memberTransposed.ExpireDate = !productData.MembershipRenewalDate.HasValue ? string.Empty : productData.MembershipRenewalDate.Value.ToString("dd MMM yyyy");
                            memberTransposed.ProductType = mcsp.Where(_mcsp => _mcsp.ID == productData.ClientSubscriptionProductID).Select(_mcsp => _mcsp.Name).FirstOrDefault();
                            memberTransposed.PropertyCovered = menuAddress.FormatAddress;
                            memberTransposed.ClaimsProvided = ehaJobs.Join(memberJobs, _jobview => _jobview.ID, _memberJob => _memberJob.JobID, (_jobview, _memberJob) => new { _jobview , _memberJob}).Where(a => a._memberJob.MemberProductID == productData.ID).Select(a => a._jobview.ID).Distinct().Count().ToString();

                            //add to MemberList, so more extended data can be retrieved
                            memberData.Add(memberTransposed);
                            MemberIDList.Add(productData.MemberID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString());
                throw;
            }
            return memberData;
        }

        IEnumerable<MemberAddressExportDTO> DenormaliseMemberDuplicatePropertyData(int clientID)
        {
            IEnumerable<MemberAddressExportDTO> denormalisedData;
            List<MemberAddressExportDTO> memberData = new List<MemberAddressExportDTO>();
            try
            {
                _MemberIDList = new List<int>();
                using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    // get product type for mapping
                    MenuClientSubscriptionProductRepository mcspRepo = new MenuClientSubscriptionProductRepository(uow);
                    List<CRMData.MenuClientSubscriptionProduct> menuClientSubscriptionProduct = mcspRepo.GetQueryByClient(clientID).ToList();

                    // group by street and suburb to find duplicated properties
                    var duplicatedAddresses = (from _vwmas in uow.context<CRMData.EasyBuildClientEntities>().vw_MemberAddressSearch.Select(_vwmas => _vwmas)
                                               where (_vwmas.ClientCompanyID == clientID) && ((_vwmas.IsMuted == null) || _vwmas.IsMuted == false)
                                               && (_vwmas.AddressStatus == true)
                                               && (_vwmas.ProductStatus == true)
                                               group _vwmas by new { _vwmas.StreetNumber, _vwmas.StreetName, _vwmas.StreetTypeID, _vwmas.SuburbID } into g select new { g.Key.StreetNumber, g.Key.StreetName, g.Key.StreetTypeID, g.Key.SuburbID, Group = g })
                        .Where(a => a.Group.Count() > 1).ToList();

                    List<CRMData.vw_MemberAddressSearch> duplicatedProperties = new List<CRMData.vw_MemberAddressSearch>();
                    foreach (var item in duplicatedAddresses)
                    {
                        foreach (var innerItem in item.Group)
                        {
                            var duplicateProp = (from _vmas in uow.context<CRMData.EasyBuildClientEntities>().vw_MemberAddressSearch.AsNoTracking().Select(_vmas => _vmas)
                                                 where _vmas.ID == innerItem.ID
                                                 select _vmas).FirstOrDefault();
                            duplicatedProperties.Add(duplicateProp);
                        }
                    }

                    List<int> memberProductID = duplicatedProperties.Select(m => m.MemberID).ToList();

                    // Transpose to Member    
                    int denominator = (int)Math.Round(Math.Truncate((double)(memberProductID.Count + 1000 - 1) / 1000));
                    for (int i = 1; i <= denominator; i++)
                    {
                        int index = (i - 1) * 1000;
                        List<int> list = memberProductID.Skip(index).Take(1000).ToList();
                        MemberRepository memberRepo = new MemberRepository(uow);
                        List<CRMData.Member> member =
                            memberRepo.GetMembersForExport(list).ToList();

                        MemberProductRepository mpRepo = new MemberProductRepository(uow);         
                        List<CRMData.MemberProduct> memberProduct = mpRepo.GetMemberProductsForExportByMemberID(list);

                        memberData.AddRange(TransposeExport(duplicatedProperties, member, memberProduct, menuClientSubscriptionProduct));
                    }
                }
                _MemberIDList = MemberIDList.Distinct().ToList();
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString());
                throw;
            }

            denormalisedData = memberData;
            return denormalisedData;

        }

        List<MemberAddressExportDTO> TransposeExport(List<CRMData.vw_MemberAddressSearch> vw_MemberAddress, List<CRMData.Member> members, List<CRMData.MemberProduct> memberProducts, List<CRMData.MenuClientSubscriptionProduct> mcsp)
        {
            List<MemberAddressExportDTO> memberData = new List<MemberAddressExportDTO>();
            try
            {
                foreach (var item in vw_MemberAddress)
                {
                    var memberData1 = members.Where(x => x.ID == item.MemberID).FirstOrDefault();
                    if (memberData1 != null)
                    {
                        var productData1 = memberProducts.Where(x => x.MemberID == memberData1.ID).FirstOrDefault();
                        if (productData1 != null)
                        {
                            MemberAddressExportDTO memberTransposed1 = new MemberAddressExportDTO();
                            memberTransposed1.SubscriptionID = memberData1.ID.ToString();
                            memberTransposed1.SubscriptionProductID = productData1.ID.ToString();
                            memberTransposed1.StartDate = !productData1.JoinDate.HasValue ? string.Empty : productData1.JoinDate.Value.ToString("dd MMM yyyy");
                            memberTransposed1.ExpireDate = !productData1.MembershipRenewalDate.HasValue ? string.Empty : productData1.MembershipRenewalDate.Value.ToString("dd MMM yyyy");
                            memberTransposed1.ProductType = mcsp.Where(_mcsp => _mcsp.ID == productData1.ClientSubscriptionProductID).Select(_mcsp => _mcsp.Name).FirstOrDefault();
                            memberTransposed1.PropertyCovered = item.FormatAddress;
                            memberTransposed1.SubscriberName = memberData1.FirstName + " " + memberData1.LastName;

                            //add to MemberList, so more extended data can be retrieved
                            memberData.Add(memberTransposed1);
                            MemberIDList.Add(memberData1.ID);
                        }
                    }               
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString());
                throw;
            }
            return memberData;
        }

        #endregion

        #region CSV Functions

        string GetCSV(IEnumerable<MemberAddressExportDTO> data)
        {
            StringBuilder csv = new StringBuilder();
            if (_Params.GenerateHeader)
                csv.AppendLine(GenerateCSVHeader());

            foreach (var record in data)
            {
                csv.AppendFormat("{0}", record.ToCSV());
                csv.AppendLine();
            }

            return csv.ToString();
        }

        string GetCSV(IEnumerable<MemberAddressChangeExportDTO> data)
        {
            StringBuilder csv = new StringBuilder();
            if (_Params.GenerateHeader)
                csv.AppendLine(GenerateCSVHeader());

            foreach (var record in data)
            {
                csv.AppendFormat("{0}", record.ToCSV());
                csv.AppendLine();
            }

            return csv.ToString();
        }

        string GenerateCSVHeader()
        {
            StringBuilder csvHeader = new StringBuilder();

            switch (_Params.ExportType)
            {
                case MemberAddressExportType.DuplicateProperty:
                    MemberAddressExportDTO memAddexportHeader = new MemberAddressExportDTO();
                    PropertyInfo[] memAddexportProps = memAddexportHeader.GetType().GetProperties();
                    foreach (PropertyInfo prop in memAddexportProps)
                    {
                        csvHeader.Append(PropertyHelper<MemberAddressExportDTO>.GetPropertyAttributeValue((object)prop, (Func<ColumnAttribute, string>)(a => a.Name)).Replace(" ", "_"));
                        csvHeader.Append(",");
                    }

                    StringBuilder upsellHeaderB = csvHeader;

                    upsellHeaderB.Length -= 1;
                    break;
                case MemberAddressExportType.MultipleAddressChanges:
                    MemberAddressChangeExportDTO memAddChangeexportHeader = new MemberAddressChangeExportDTO();
                    PropertyInfo[] memAddChangeexportProps = memAddChangeexportHeader.GetType().GetProperties();
                    foreach (PropertyInfo prop in memAddChangeexportProps)
                    {
                        csvHeader.Append(PropertyHelper<MemberAddressChangeExportDTO>.GetPropertyAttributeValue((object)prop, (Func<ColumnAttribute, string>)(a => a.Name)).Replace(" ", "_"));
                        csvHeader.Append(",");
                    }

                    StringBuilder upsellHeaderC = csvHeader;

                    upsellHeaderC.Length -= 1;
                    break;
            }         
            return csvHeader.ToString();
        }

        #endregion

        #endregion
    }
}
