using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Reflection;
using System.Data.Entity;
using OfficeOpenXml;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DTO.Admin.Allocation;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess;
using System.Drawing;
using EasyLinkGlobals;
using OfficeOpenXml.Style;
using EasyLinkBusiness.DataAccess.Repository.EhaProduct;
using static EasyLinkGlobals.Enums;
using System.IO;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.Utilities.ExtensionMethods;

namespace EasyLinkBusiness.DataTransformServices.Admin
{
    public class ContractorAllocationDTS : IDataTransFormService
    {
        private const string DefaultWorkbookName = "AllocationWB{0}.xlsx";
        private const string DefaultAllocationBookletName = "AllocationBooklet_{0}.xlsx";
        private int mUserID;
        private SortedList<int, string> VendorLookup = null;
        private List<string> Instructions = null;
        private AllocationExportDTO AllocationData = null;

        public AllocationWorkbookStatus WorkbookStatus
        {
            get
            {
                if (mParams.IsAllocationBooklet) return AllocationWorkbookStatus.AllocationBooklet;
                else if (mParams.IsForReupload) return AllocationWorkbookStatus.ExportReuploadWorkbook;
                else return AllocationWorkbookStatus.ExportWorkbook;
            }
        }

        public WorkbookMetaDataDTO WorkbookMetaData
        {

            get
            {
                if (mParams.IsForReupload)
                {

                    WorkbookMetaDataDTO MetaData = new WorkbookMetaDataDTO();

                    MetaData.Vendors = VendorLookup.Select(v=>new EasyLinkKVP<int,string> { Key = v.Key , Value = v.Value}).ToList();
                    MetaData.NonAllocationPages = new List<string>();
                    MetaData.NonAllocationPages.Add("Instructions");
                    MetaData.NonAllocationPages.Add("Contractors");
                    if (AllocationData == null) throw new NullReferenceException("Allocation Data has not yet been compiled");
                    MetaData.AllocationPages = AllocationData.GetAllocationMetaData();

                    return MetaData;
                }
                else return null;
            }
        }

        public ContractorAllocationParameters Params
        {
            get
            {
                return mParams;
            }
        }

        public bool CanBeScheduled
        {
            get
            {
                return false;
            }
        }

        public ContractorAllocationDTS(int userID)
        {
            mUserID = userID;
            mParams = new ContractorAllocationParameters();
            mParams.SuperType = mParams.GetType().AssemblyQualifiedName;
            mParams.UserRequested = true;

        }

        public ContractorAllocationDTS()
        {
            mUserID = 0;
            mParams = new ContractorAllocationParameters();
            mParams.SuperType = mParams.GetType().AssemblyQualifiedName;
            mParams.UserRequested = true;
        }

        public static string GetDefaultWorkbookName()
        {
            return String.Format(DefaultWorkbookName, DateTime.Now.ToString("yyyyMMddHHmm"));
        }

        public static string GetDefaultAllocationBookletName()
        {
            return String.Format(DefaultAllocationBookletName, DateTime.Now.ToString("ddMMMyyyy"));
        }

        public IDataTransformParameters CreateParameterObject()
        {
            ContractorAllocationParameters output = new ContractorAllocationParameters();
            output.SuperType = output.GetType().AssemblyQualifiedName;
            output.UserRequested = true;
            return output;
        }

        public ContractorAllocationParameters GetParametersFromDownloadSettings(WorkbookDownloadSettingsExternalDTO downloadSettings, Guid workBookGUID)
        {
            if (downloadSettings == null) throw new NullReferenceException("No download settings provided");

            ContractorAllocationParameters output = new ContractorAllocationParameters();

            output.SuperType = output.GetType().AssemblyQualifiedName;
            output.UserRequested = true;
            output.GenerateHeader = true;
            output.Filename = downloadSettings.WorkbookName;
            output.Categories = new Dictionary<int, List<int>>();
            if (downloadSettings != null)
            {
                foreach(var item in downloadSettings.Categories)
                {
                    output.Categories.Add(item.CategoryTypeID, item.CategoryIDs);
                }
            }
            output.ClientCompanyID = downloadSettings.ClientCompanyID;
            output.IsAllocationBooklet = downloadSettings.IsBooklet;
            output.IsForReupload = downloadSettings.ForUpload;
            if (downloadSettings.JobTypeGroups != null)
            {
                output.JobTypeGroups = downloadSettings.JobTypeGroups;
            }
            else
            {
                output.JobTypeGroups = new List<int>();
            }
            output.PostcodeFrom = downloadSettings.PostcodeFrom;
            output.PostcodeTo = downloadSettings.PostcodeTo;
            output.WorkBookGUID = workBookGUID;

            if (!String.IsNullOrWhiteSpace(output.PostcodeFrom) && !output.PostcodeFrom.CouldBePostcode()) output.PostcodeFrom = null;
            if (!String.IsNullOrWhiteSpace(output.PostcodeTo) && !output.PostcodeTo.CouldBePostcode()) output.PostcodeTo = null;

            if (String.IsNullOrWhiteSpace(output.Filename) || !output.Filename.IsOKForFilename())
            {
                if (output.IsAllocationBooklet)
                {
                    output.Filename = GetDefaultAllocationBookletName();
                }
                else
                {
                    output.Filename = GetDefaultWorkbookName();
                }
            }




            return output;
        }

        public Type GetParameterType()
        {
            return typeof(ContractorAllocationParameters);
        }

        public string GenerateTransformAsCSV(IDataTransformParameters @params)
        {
            throw new NotSupportedException("CSV Export not written");
        }

        ContractorAllocationParameters mParams;
        public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            if (@params is ContractorAllocationParameters)
            {
                mParams = (ContractorAllocationParameters)@params;

            }
            else
            {
                throw new InvalidCastException("The parameters passed in are not of the correct type");
            }
            if (mUserID == 0) mUserID = mParams.UserID;
            
            if (mParams.IsAllocationBooklet)
            {
                return GetAllocationBookletExcelByParams();
            }
            else
            {
                return GetAllocationWorkbookExcelByParams();
                
            }
           


        }

        private byte[] GetAllocationWorkbookExcelByParams()
        {
            return GetWorkbookExcel(GetAllocationDTO());
        }

        private byte[] GetAllocationBookletExcelByParams()
        {
            return GetWorkbookExcel(GetAllocationDTO());
        }

        private AllocationExportDTO GetAllocationDTO()
        {
            AllocationData = new AllocationExportDTO();
            VendorLookup = GetVendorLookup();

            //load the workbook tabs into the dto - we will populate each tab with a workbooktab DTO with all the worksheet rows
            AllocationData.AddRange(GetWorkbookTabs());

            SortedList<int, AllocationExportDTOSuburbLookup> SuburbLookup = null;
            int PreviousClientID = -1;
            //now, loop each tab and port the suburb tab data into it's corresponding allocation export page
            foreach(var AllocationPage in AllocationData)
            {
                //*** OPTIMISATION - tabs are sorted by client - if we are still in the same client, re-use the suburb lookup for the previous client (as it will be the same)
                if (AllocationPage.ClientCompanyID != PreviousClientID)
                {
                    SuburbLookup = GetFilteredSuburbList(AllocationPage.ClientCompanyID);
                    PreviousClientID = AllocationPage.ClientCompanyID;
                }

                AllocationPage.SuburbLookup = SuburbLookup;
                AllocationPage.WorksheetData = GetTabPageWorksheetData(AllocationPage);
            }

            return AllocationData;
        }


        private SortedList<int,string> GetVendorLookup()
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                VendorJobTypeRepository VJRepo = new VendorJobTypeRepository(repo);
                VendorSuburbRepository VSRepo = new VendorSuburbRepository(repo);
                VendorRepository VRepo = new VendorRepository(repo);

                var VJVendor = VJRepo.GetQueryByCompanyID(29).AsNoTracking().Where(vj => vj.VendorID.HasValue).Select(vj => vj.VendorID.Value);
                var VSVendor = VSRepo.GetQueryByCompanyID(29).AsNoTracking().Where(vs => vs.VendorID.HasValue).Select(vs => vs.VendorID.Value);
                var vendors = VSVendor.Union(VJVendor).Distinct().ToList();
                var vendorsLookup = VRepo.GetQuery().Where(v => vendors.Contains(v.ID)).Select(v => new {ID=v.ID,Name=v.Name}).ToDictionary(v=>v.ID,v=>v.Name);

                return new SortedList<int, string>(vendorsLookup);
            }
        }

        private List<AllocationExportDTOTabPage> GetWorkbookTabs()
        {
            List<AllocationExportDTOTabPage> output = new List<AllocationExportDTOTabPage>();

            List<int> ClientCompanyIDList = new List<int>();
            List<int> JobTypeGroupIDList = new List<int>();


            SortedList<int, string> clientLookup = GetClients();
            SortedList<int, string> jobTypeGroupLookup = GetJobTypeGroups();
            SortedList<int, string> tradeLookup = GetTrades();
            SortedList<int, int> jobTypeGroupTradeLookup = GetJobTypeGroupTrades();
            
            if (mParams.IsForReupload)
            {
                Instructions = GetInstructions(clientLookup, jobTypeGroupLookup);
            }
            //transform into DTO
            SortedList<Tuple<int, int>, AllocationExportDTOTabPage> tabPageLookup = new SortedList<Tuple<int, int>, AllocationExportDTOTabPage>(new EasyLinkBusiness.Utilities.Comparers.TupleIntIntComparer());

            //active client filter
            //or all active clients (jalviren and filterable only)
            if (mParams.ClientCompanyID.HasValue) ClientCompanyIDList.Add(mParams.ClientCompanyID.Value);
            else ClientCompanyIDList.AddRange(clientLookup.Keys);


            if (mParams.JobTypeGroups.Any()) JobTypeGroupIDList.AddRange(mParams.JobTypeGroups);
            else JobTypeGroupIDList.AddRange(jobTypeGroupLookup.Keys);
            List<ClientCompanyJobTypeGroupDTO> ClientCompanyJobTypeGroupList = null;

            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                vw_ClientCompanyJobTypeGroupRepository jtgrepo = new vw_ClientCompanyJobTypeGroupRepository(repo);
                var CompanyJobTypeGroupsQuery = jtgrepo.GetQueryByClientCompanysAndJobTypeGroups(ClientCompanyIDList, JobTypeGroupIDList).AsNoTracking()
                                                .OrderBy(v=>v.ClientName).ThenBy(v=>v.JobTypeGroupOrder)
                                                .Select(v=>new ClientCompanyJobTypeGroupDTO()
                                                    {
                                                        ClientCompanyID = v.ClientCompanyID,
                                                        JobTypeGroupID = v.JobTypeGroupID,
                                                        JobTypeGroupName = v.JobTypeGroupName
                                                    })
                                                .Distinct();
                ClientCompanyJobTypeGroupList = CompanyJobTypeGroupsQuery.ToList();
            }

            foreach (var item in ClientCompanyJobTypeGroupList)
            {
                int TradeID=0;
                string ClientName = string.Empty;
                clientLookup.TryGetValue(item.ClientCompanyID, out ClientName);

                //attempt to look up the trade ID
                if (jobTypeGroupTradeLookup.TryGetValue(item.JobTypeGroupID, out TradeID))
                {
                    //trade
                    Tuple<int, int> PageKey = new Tuple<int, int>(item.ClientCompanyID,TradeID);
                    AllocationExportDTOTabPage AllocationData = null;
                    if(tabPageLookup.TryGetValue(PageKey, out AllocationData))
                    {
                        //existing tab page for this client:trade
                        AllocationData.JobTypeGroupIDs.Add(item.JobTypeGroupID);
                    }
                    else
                    {
                        //need a new page
                        AllocationData = new AllocationExportDTOTabPage();
                        AllocationData.ClientCompanyID = item.ClientCompanyID;
                        AllocationData.JobTypeGroupIDs.Add(item.JobTypeGroupID);
                        AllocationData.TradeID = TradeID;
                        string TradeName = string.Empty;
                        tradeLookup.TryGetValue(TradeID, out TradeName);
                        AllocationData.SetTabName(ClientName,TradeName); //use trade name
                        output.Add(AllocationData);
                        tabPageLookup.Add(PageKey, AllocationData);
                    }

                }
                else
                {
                    //no trade - this must be a job-only job type group / set of job type groups - need new page without TradeID and with Group Name
                    AllocationExportDTOTabPage AllocationData = new AllocationExportDTOTabPage();
                    AllocationData.ClientCompanyID = item.ClientCompanyID;
                    AllocationData.JobTypeGroupIDs.Add(item.JobTypeGroupID);
                    AllocationData.TradeID = null;
                    AllocationData.SetTabName(ClientName, item.JobTypeGroupName); //use group name
                    output.Add(AllocationData);


                }

            }
            return output;
        }

        private SortedList<int, string> GetClients()
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                ClientCompanyRepository CCRepo = new ClientCompanyRepository(repo);
                ClientCompanySuburbRepository CCSRepo = new ClientCompanySuburbRepository(repo);

                //allow only those client who actually have suburbs - suburbing them all isn't really practical
                List<int> ClientsWithSuburbs = CCSRepo.GetQuery().AsNoTracking().Select(s => s.ClientCompanyID).Distinct().ToList();

                var clientQuery = CCRepo.GetGHRClientQueryByClientIDList(ClientsWithSuburbs).AsNoTracking()
                                .Select(cc => new { ID = cc.ID, Name = cc.Name })
                                .ToDictionary(cc => cc.ID, cc => cc.Name);

                //I want the client colloquial name, not the full name
                var clientColloquialNames = EHAProductConfigurationAS.GetClientColloquialNames();

                
                foreach (KeyValuePair<int, string> clientColloquialName in clientColloquialNames)
                {
                    if (clientQuery.ContainsKey(clientColloquialName.Key)) clientQuery[clientColloquialName.Key] = clientColloquialName.Value;
                }

                return new SortedList<int, string>(clientQuery);

            }
        }

        private SortedList<int, string> GetJobTypeGroups()
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                JobTypeGroupRepository jtgrepo = new JobTypeGroupRepository(repo);
                var jobTypeGroupQuery = jtgrepo.GetQueryByActiveJALVIREN().AsNoTracking()
                                .Select(g => new { ID = g.ID, Name = g.Code }) //use code for display purposes
                                .ToDictionary(g => g.ID, g => g.Name);

                return new SortedList<int, string>(jobTypeGroupQuery);
            }
        }

        private SortedList<int, string> GetTrades()
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MenuTradeRepository jtgrepo = new MenuTradeRepository(repo);
                var tradeQuery = jtgrepo.GetQuery().AsNoTracking()
                                .Where(t=>t.Status==true)
                                .Select(t => new { ID = t.ID, Name = t.Name })
                                .ToDictionary(t => t.ID, t => t.Name);

                return new SortedList<int, string>(tradeQuery);
            }
        }

        private SortedList<int, int> GetJobTypeGroupTrades()
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                TradeJobTypeGroupRepository jtgrepo = new TradeJobTypeGroupRepository(repo);
                try
                {
                    var jobTypeGroupTradeQuery = jtgrepo.GetQuery().AsNoTracking()
                                    .OrderBy(t => t.JobTypeGroupID)
                                    .Select(t => new { JTGID = t.JobTypeGroupID, TradeID = t.TradeID })
                                    .ToDictionary(t => t.JTGID, t => t.TradeID);

                    return new SortedList<int, int>(jobTypeGroupTradeQuery);
                }
                catch (Exception ex)
                {
                    //there are some duplicates JTG:Trade lookups in the data use - resolve the conflicts here
                    var jobTypeGroupTradeQuery = jtgrepo.GetQuery().AsNoTracking()
                                    .OrderBy(t => t.JobTypeGroupID)
                                    .Select(t => new { JTGID = t.JobTypeGroupID, TradeID = t.TradeID })
                                    .ToList();

                    var jobTypeGroupTradeQuery2 = jobTypeGroupTradeQuery.GroupBy(t => t.JTGID).Select(t => t.First()).ToList();
                    var jobTypeGroupTradeQuery3 = jobTypeGroupTradeQuery2.Select(t => new { JTGID = t.JTGID, TradeID = t.TradeID }).ToDictionary(t => t.JTGID, t => t.TradeID);

                    return new SortedList<int, int>(jobTypeGroupTradeQuery3);
                }
                
            }
        }

        private SortedList<int, AllocationExportDTOSuburbLookup> GetFilteredSuburbList(int clientCompanyID)
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {


                vwSuburbByMasterRepository Suburbrepo = new vwSuburbByMasterRepository(repo);
                ClientCompanySuburbRepository CCSrepo = new ClientCompanySuburbRepository(repo);
                var UOW_ClientSuburbs = CCSrepo.GetQueryByClientCompanyID(clientCompanyID);

                //*** OPTIMSATION - FOR CLARITY OF CODE WE MAY WANT TO APPLY REPOSITORY METHODS - HOWEVER THIS WOULD RESULT IN QUERIES BEING NESTED - IN ORDER TO
                //TO IMPROVE PERFORMANCE WE COULD BUILD THE QUERIES HERE: THIS WILL HAVE THE EFFECT OF PULLING THE DALDEFEN SUBURB LIST ONLY ONCE
                var ClientSuburbIDs = UOW_ClientSuburbs.AsNoTracking().Select(s => s.SuburbID).Distinct().ToList();
                var suburbQuery = Suburbrepo.GetQuery().AsNoTracking().Where(s=>s.CategoryID.HasValue);

                //apply the following filters if they have been provided
                // clientSuburbs - suburbs that this client is configured for (there are many)
                //  - postcode from range
                //  - postcode to range
                // category IDs - must be one of the suburb categories provided
                suburbQuery = suburbQuery.Where(s => ClientSuburbIDs.Contains(s.SuburbID));

                if (!String.IsNullOrWhiteSpace(mParams.PostcodeFrom))
                {
                    suburbQuery = suburbQuery.Where(s => s.PostCode.CompareTo(mParams.PostcodeFrom) >= 0);
                }

                if (!String.IsNullOrWhiteSpace(mParams.PostcodeTo))
                {
                    suburbQuery = suburbQuery.Where(s => s.PostCode.CompareTo(mParams.PostcodeTo) <= 0);
                }
                List<int> CategoryIDs = new List<int>();
                int KeysWithValues=-1;
                foreach(KeyValuePair<int,List<int>> Category in mParams.Categories)
                {
                    if (Category.Value != null && Category.Value.Any())
                    {
                        CategoryIDs.AddRange(Category.Value);
                        KeysWithValues++;
                    }
                }
                if (CategoryIDs.Any())
                {
                    suburbQuery = suburbQuery.Where(s => CategoryIDs.Contains(s.CategoryID.Value));

                    if (KeysWithValues > 0)
                    {
                        //if we have more than 1 key as 'KeyWithValues' then we are filtering on more than one suburb category type
                        //this means that we need to return only suburbs that have all of the requested categories
                        //(ie: we can't have all the suburbs that are either category 1 or category 2, instead we need all those that are BOTH category 1 and category 2)
                        var groupedSuburbQuery = suburbQuery.OrderBy(s => s.SuburbID)
                                                .GroupBy(s => new { SuburbID = s.SuburbID, SuburbName = s.SuburbName, Postcode = s.PostCode, StateName = s.StateName })
                                                .Where(g => g.Count() > KeysWithValues)
                                                .Select(g => new AllocationExportDTOSuburbLookup { SuburbID = g.Key.SuburbID, SuburbName = g.Key.SuburbName, StateName = g.Key.StateName, Postcode = g.Key.Postcode });

                        return new SortedList<int, AllocationExportDTOSuburbLookup>(groupedSuburbQuery.ToDictionary(s => s.SuburbID, s => s));
                    }
                }
                
                {
                    //else we don't have any suburb categories applied, or only one category type, so each suburb only needs to match one of the categories
                    //the distinct afterwards removes double return rows where a suburb matches several categories
                    var prefixedSuburbQuery = suburbQuery.OrderBy(s => s.SuburbID);
                    return new SortedList<int, AllocationExportDTOSuburbLookup>(prefixedSuburbQuery.Select(s => new AllocationExportDTOSuburbLookup()
                                      {
                                          SuburbID = s.SuburbID,
                                          SuburbName = s.SuburbName,
                                          StateName = s.StateName,
                                          Postcode = s.PostCode
                                      }).Distinct().ToDictionary(s => s.SuburbID, s => s));
                }




            }
        }

        private List<AllocationExportDTOAllocZone> GetTabPageWorksheetData(AllocationExportDTOTabPage parentPage)
        {
            List<AllocationExportDTOAllocZone> output = new List<AllocationExportDTOAllocZone>();

            var suburbData = parentPage.SuburbLookup;
            var suburbIDs = suburbData.Select(s => s.Value.SuburbID).ToList();

            //group the suburbs by allocation zone
            var AllocZones= GetSuburbAllocationZonesForSuburbs(suburbIDs);

            //get the suburb allocation data
            SortedList<int, IEnumerable<SuburbAllocationMatrixItem>> AllocationDataLookup = GetAllocationDataLookup(suburbIDs, parentPage.JobTypeGroupIDs);

            parentPage.SuburbCount = 0;

            //allocations are grouped by allocation zone category, which allows groups of suburbs under a free text allocation zone name
            //add the suburb name, state & postcode and allocation info to each one of these in the relevant alloc order row
            foreach (var AllocZone in AllocZones)
            {
                AllocationExportDTOAllocZone z = new AllocationExportDTOAllocZone();
                z.AllocationZoneCategoryID = AllocZone.AllocationZoneID;
                z.AllocationZoneCategoryName = AllocZone.AllocationZoneName;
                
                z.AllocationData = new List<AllocationExportDTOWorksheet>();
                //sort the suburbs within each allocation zone by postcode then name
                List<int> SortedSuburbIDs = SortAllocZoneSuburbs(AllocZone.suburbIDs.ToList());
                foreach (var suburbID in SortedSuburbIDs)
                {
                    AllocationExportDTOWorksheet SuburbRow = new AllocationExportDTOWorksheet();

                    AllocationExportDTOSuburbLookup suburbChecker = null;
                    if(parentPage.SuburbLookup.TryGetValue(suburbID, out suburbChecker))
                    {
                        //suburb data
                        SuburbRow.SuburbID = suburbChecker.SuburbID;
                        SuburbRow.SuburbName = suburbChecker.SuburbName;
                        SuburbRow.State = suburbChecker.StateName;
                        SuburbRow.Postcode = suburbChecker.Postcode;

                        //for the page as a whole
                        parentPage.SuburbCount++;

                        //allocation matrix data for the suburb and choose vendors in order
                        IEnumerable<SuburbAllocationMatrixItem> Rows = null;

                        

                        if (AllocationDataLookup.TryGetValue(suburbID, out Rows))
                        {
                            foreach (var VendorAllocation in Rows)
                            {
                                switch (VendorAllocation.PriorityID)
                                {
                                    case 1:
                                        string name = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name);
                                        SuburbRow.Contractor1 = name;
                                        break;
                                    case 2:
                                        string name2 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name2);
                                        SuburbRow.Contractor2 = name2;
                                        break;
                                    case 3:
                                        string name3 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name3);
                                        SuburbRow.Contractor3 = name3;
                                        break;
                                    case 4:
                                        string name4 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name4);
                                        SuburbRow.Contractor4 = name4;
                                        break;
                                    case 5:
                                        string name5 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name5);
                                        SuburbRow.Contractor5 = name5;
                                        break;
                                    case 6:
                                        string name6 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name6);
                                        SuburbRow.Contractor6 = name6;
                                        break;
                                    case 7:
                                        string name7 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name7);
                                        SuburbRow.Contractor7 = name7;
                                        break;
                                    case 8:
                                        string name8 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name8);
                                        SuburbRow.Contractor8 = name8;
                                        break;
                                    case 9:
                                        string name9 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name9);
                                        SuburbRow.Contractor9 = name9;
                                        break;
                                    case 10:
                                        string name10 = string.Empty;
                                        VendorLookup.TryGetValue(VendorAllocation.VendorID, out name10);
                                        SuburbRow.Contractor10 = name10;
                                        break;
                                }

                            }
                        }

                        //save the row to the allocation zone
                        z.AllocationData.Add(SuburbRow);
                    }
                }
                output.Add(z);

            }

            return output;
        }

        private SortedList<int, IEnumerable<SuburbAllocationMatrixItem>> GetAllocationDataLookup(List<int> suburbIDs, List<int> jobTypeGroupIDs)
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                vw_VendorAllocationMatrixRepository vam_repo = new vw_VendorAllocationMatrixRepository(repo);
                //build up an allocation matrix grouping by suburb of the vendor:priority:jobTypeGroup table
                //output is the vendorID:priorityID list grouped by suburbID
                var query = vam_repo.GetQueryBySuburbIDListJobTypeGroupIDList(suburbIDs,jobTypeGroupIDs).AsNoTracking()
                            .GroupBy(a => a.SuburbID).Select(g => new SuburbAllocationMatrix()
                                                                    {
                                                                        SuburbID = g.Key.Value,
                                                                        Vendors = g.Select(gg => new SuburbAllocationMatrixItem() 
                                                                        {
                                                                            VendorID = gg.VendorID.Value,
                                                                            PriorityID = gg.PriorityID.Value
                                                                        })
                                                                    }).ToDictionary(a=>a.SuburbID,a=>a.Vendors);


                return new SortedList<int, IEnumerable<SuburbAllocationMatrixItem>>(query);
            }

        }

        private List<AllocationExportDTOAllocZoneItem> GetSuburbAllocationZonesForSuburbs(List<int> suburbIDList)
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                SuburbRepository Svrepo = new SuburbRepository(repo);
                MenuSuburbCategoryTypeRepository Catrepo = new MenuSuburbCategoryTypeRepository(repo);

                int CategoryID = Catrepo.GetQueryByAllocationExportGroup().Select(t => t.ID).FirstOrDefault(); //defaults to 3 (allocation zones) if no configuration is found
                if (CategoryID == 0) CategoryID = 3;
                var query = Svrepo.GetQueryByTypeIDSuburbIDList(CategoryID, suburbIDList).AsNoTracking()
                            .GroupBy(s => new { catID = s.CategoryID, name = s.EHASuburbCategory.Name })
                            .Select(g => new AllocationExportDTOAllocZoneItem()
                            {
                                AllocationZoneID = g.Key.catID,
                                AllocationZoneName = g.Key.name,
                                suburbIDs = g.Select(gg => gg.SuburbID)
                            })
                            .ToList();

                return query;
            }
        }

		/// <summary>
		/// Sorts the suburb IDs by postcode, then by suburb name.
		/// </summary>
		/// <param name="unsortedSuburbIDs"></param>
		/// <returns></returns>
        private List<int> SortAllocZoneSuburbs(List<int> unsortedSuburbIDs)
        {
			List<int> output = null;

			using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
			{
				MenuSuburbRepository Svrepo = new MenuSuburbRepository(repo);

				output = Svrepo.GetQueryByIDList(unsortedSuburbIDs).AsNoTracking()
												.OrderBy(s => s.PostCode).ThenBy(s => s.Name).Select(s => s.ID).ToList();
			}
			return output;
        }

        private byte[] GetWorkbookExcel(AllocationExportDTO dto)
        {
            //return an excel package with the write data inside
            using (ExcelPackage excel = new ExcelPackage())
            {
                //sort out the workbook metadata
                excel.Workbook.Properties.Author = "Northwind Contracting";
                excel.Workbook.Properties.SetCustomPropertyValue("AllocationUniqueID", mParams.WorkBookGUID.ToString()); //used by uploader to ensure unique uploads
                if (mParams.IsAllocationBooklet)
                {
                    excel.Workbook.Properties.Title = "Contractor Allocation Booklet";                    
                }
                else
                {
                    excel.Workbook.Properties.Title = "Allocation Workbook";
                    if (mParams.IsForReupload)
                    {
                        GetInstructionsPage(excel.Workbook.Worksheets.Add("Instructions"));
                        GetVendorListPage(excel.Workbook.Worksheets.Add("Contractors"));
                    }
                }

                
                SortedList<int, ColumnAttribute> ColumnMetaData = GetHeaderMetaData();
                
                //the header row is styled once and then copied for each subsequent header
                ExcelRange lastSubheaderRow = null;
                int NoOfColumns = ColumnMetaData.Count;

                //write out a worksheet per tab page
                foreach (var tab in dto)
                {
                    ExcelWorksheet xlsWorksheet = excel.Workbook.Worksheets.Add(tab.TabName);

                    //set all cells in worksheet to default style
                    xlsWorksheet.Cells.Style.Font.Size = 11;
                    xlsWorksheet.Cells.Style.Font.Name="Calibri";
                    xlsWorksheet.Cells["E:N"].Style.Font.Size = 10;
                    xlsWorksheet.Cells["E:N"].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
                    

                    //set the column widths
                    int currentRow = 1;
                    
                    foreach (KeyValuePair<int,ColumnAttribute> col in ColumnMetaData)
                    {
                        xlsWorksheet.Column(col.Key).Width = col.Value.Width;
                    }

                    foreach (var SubHeader in tab.WorksheetData)
                    {
                        //write the subheading
                        ExcelRange SubheadingRange = xlsWorksheet.Cells[currentRow, 2, currentRow, 7];
                        SubheadingRange.Merge = true;
                        SubheadingRange.Value = SubHeader.AllocationZoneCategoryName;
                        SubheadingRange.Style.Font.Size = 14;
                        SubheadingRange.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        SubheadingRange.Style.Font.Bold = true;
                        tab.PageNonAllocationRows.Add(currentRow);
                        currentRow++;
                        //write out the header
                        if (lastSubheaderRow == null)
                        {
                            foreach (KeyValuePair<int, ColumnAttribute> col in ColumnMetaData)
                            {
                                //write the header
                                ExcelRange headerCell = xlsWorksheet.Cells[currentRow, col.Key];
                                headerCell.Style.Fill.PatternType = ExcelFillStyle.Solid;
                                headerCell.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
                                headerCell.Style.Font.Bold = true;
                                headerCell.Style.Font.Size = 12;
                                headerCell.Value = col.Value.Name;
                            }
                            lastSubheaderRow = xlsWorksheet.Cells[currentRow, 1, currentRow, NoOfColumns];
                            
                        }
                        else
                        {
                            lastSubheaderRow.Copy(xlsWorksheet.Cells[currentRow, 1, currentRow, NoOfColumns]); //copy the header row with its style
                        }
                        tab.PageNonAllocationRows.Add(currentRow);
                        currentRow++;
                        
                        //write out the allocation rows under the header
                        xlsWorksheet.Cells["A" + currentRow.ToString()].LoadFromCollection(SubHeader.AllocationData);

                        //skip past the rows just written
                        currentRow = currentRow + SubHeader.AllocationData.Count;
                        
                    }

                    //hide id column
                    xlsWorksheet.Cells["A:A"].Style.Hidden = true;
                    //select the first data cell
                    xlsWorksheet.Select("E3");

                    xlsWorksheet.Protection.IsProtected = true;

                    if (mParams.IsForReupload)
                    {
                        xlsWorksheet.Cells[1, 5, currentRow, NoOfColumns].Style.Locked = false;
                    }
                }

                //select the first cell in the first worksheet
                ExcelWorksheet firstWorksheet = excel.Workbook.Worksheets.FirstOrDefault();
                if (firstWorksheet != null) firstWorksheet.Select("E3");

                //complete the package builder process
                return excel.GetAsByteArray();
            }
        }

        private SortedList<int, ColumnAttribute> GetHeaderMetaData()
        {
            SortedList<int, ColumnAttribute> mColumns = new SortedList<int, ColumnAttribute>();

            AllocationExportDTOWorksheet mContainer = new AllocationExportDTOWorksheet();

             List<PropertyInfo> fields = mContainer.GetType().GetProperties().ToList();
            


            int MappingCount = 1;
            foreach (var f in fields)
            {
                ColumnAttribute fieldName = (ColumnAttribute)f.GetCustomAttributes(true).FirstOrDefault();
                if (fieldName != null)
                {
                    mColumns.Add(MappingCount, fieldName);
                    MappingCount++;
                }
            }

            return mColumns;
        }

        private ExcelWorksheet GetVendorListPage(ExcelWorksheet xlsWorksheet)
        {
            //run through the vendor list, sort it alphabetically
            //and then dump it out next to an explanation
            List<string> vendorNames = VendorLookup.Values.ToList();
            vendorNames.Sort((x, y) => x.CompareTo(y));

            xlsWorksheet.Cells.Style.Font.Size = 11;
            xlsWorksheet.Cells.Style.Font.Name = "Calibri";
            ExcelRange Heading = xlsWorksheet.Cells["A1:F1"];
            Heading.Merge=true;
            Heading.Value = "Master Contractor List";
            Heading.Style.Font.Size = 14;
            Heading.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            Heading.Style.Font.Bold = true;
            
            ExcelRange Instructions = xlsWorksheet.Cells["A2:F4"];
            Instructions.Merge = true;
            Instructions.Style.WrapText = true;
            Instructions.Value = "This is the list of contractors from EasyBuild Finance that are currently allocated to DALDEFEN in some way (ignoring the filters on this particular workbook). Their names are listed here for your convenience.";

            ExcelRange Usage = xlsWorksheet.Cells["A6:F7"];
            Usage.Merge=true;
            Usage.Style.WrapText = true;
            Usage.Value = "You MUST use the full name of the contractor from EasyBuild Finance for this workbook to pass upload validation";


            ExcelRange Header = xlsWorksheet.Cells["A9"];
            Header.Value = "Contractors";
            Header.Style.Fill.PatternType = ExcelFillStyle.Solid;
            Header.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
            Header.Style.Font.Bold = true;
            Header.Style.Font.Size = 12;
            

            xlsWorksheet.Column(1).Width = 60;
            xlsWorksheet.Cells["A10"].LoadFromCollection(vendorNames);
            xlsWorksheet.Protection.IsProtected = true;
            return xlsWorksheet;
        }

        private ExcelWorksheet GetInstructionsPage(ExcelWorksheet xlsWorksheet)
        {
            xlsWorksheet.Cells.Style.Font.Size = 11;
            xlsWorksheet.Cells.Style.Font.Name = "Calibri";
            ExcelRange Heading = xlsWorksheet.Cells["A1"];
            Heading.Value = "Allocation Workbook Instructions";
            Heading.Style.Font.Size = 14;
            Heading.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            Heading.Style.Font.Bold = true;

            xlsWorksheet.Column(1).Width = 150;
            xlsWorksheet.Cells["A3"].LoadFromCollection(this.Instructions);
            xlsWorksheet.Protection.IsProtected = true;
            return xlsWorksheet;
        }

        private List<string> GetInstructions(SortedList<int,string> clientLookup, SortedList<int,string> jobTypeGroupLookup)
        {
            List<string> output = new List<string>();

            output.Add("This Excel file is a Contractor Allocation Workbook.");
            output.Add("The purpose of this workbook is to assist in defining which suburbs are allocated to which contractors in what order for given job type groups.");
            output.Add("In order to allocate a suburb to a contractor, their name must be placed in one of the contractor1-10 cells.");
            output.Add("Only the full name of the contractor, as per EasyBuild Finance Vendor Maintenance will be recognised.");
            output.Add("A list of all contractor names currently allocated is provided in this workbook for convenience.");
            output.Add("A worksheet is provided for each Client Company and Job Type Group* combination.");
            output.Add("* Some job type groups – such as Plumbing-HR and Plumbing-QF are essentially the same thing, so will be grouped under a pseudo trade of \"Plumber\" instead.");            
            output.Add("The workbook is initially populated as per the current contractor allocation in the system.");
            output.Add("The suburbs listed per client are as per the suburbs configured in EasyLink Suburb Administration for that client.");
            DateTime today = DateTime.Today;
            output.Add(String.Format("This workbook was generated on {0} by {1}.", today.ToLongDateString(), UserAS.GetFullName(mUserID)));

            if (mParams.ClientCompanyID.HasValue)
            {
                string name = string.Empty;
                clientLookup.TryGetValue(mParams.ClientCompanyID.Value, out name);
                output.Add(String.Format("This workbook was configured to only include the client company: {0}.", name));
            }

            if (mParams.JobTypeGroups.Any())
            {
                string name = string.Empty;
                foreach(var JTGID in mParams.JobTypeGroups)
                {
                    string nameLocal = string.Empty;
                    if (jobTypeGroupLookup.TryGetValue(JTGID, out nameLocal)) name += nameLocal + ", ";
                }
                if (name.Length >= 2) name = name.Substring(0, name.Length-2);
                output.Add(String.Format("This workbook was configured to only include the job type groups: {0}.",name));
            }

            if (mParams.Categories.Any())
            {
                SortedList<int, string> typeNames = GetSuburbCategoryTypeNameLookup(mParams.Categories.Keys.ToList());

                foreach (var categoryType in mParams.Categories.Where(c => c.Value != null && c.Value.Any()))
                {
                    string typeName = string.Empty;
                    string categoryNames = string.Empty;

                    SortedList<int, string> nameLookup = GetSuburbCategoryNameLookup(categoryType.Value);
                    foreach (int id in categoryType.Value)
                    {
                        string Name = string.Empty;
                        if (nameLookup.TryGetValue(id, out Name)) categoryNames += Name + ", ";
                    }

                    if (categoryNames.Length >= 2) categoryNames = categoryNames.Substring(0, categoryNames.Length - 2);

                    typeNames.TryGetValue(categoryType.Key, out typeName);
                    

                    output.Add(String.Format("This workbook was configured to only include the {0} suburb categories: {1}.", typeName, categoryNames));
 
                }
            }
            if (!String.IsNullOrWhiteSpace(mParams.PostcodeFrom) && !String.IsNullOrWhiteSpace(mParams.PostcodeTo)) output.Add(String.Format("This workbook was configured to only include suburbs in the postcode range of {0} to {1}.", mParams.PostcodeFrom, mParams.PostcodeTo));
            else if (!String.IsNullOrWhiteSpace(mParams.PostcodeFrom)) output.Add(String.Format("This workbook was configured to only include suburbs with a postcode postcode greater than {0}.",mParams.PostcodeFrom));
            else if (!String.IsNullOrWhiteSpace(mParams.PostcodeTo)) output.Add(String.Format("This workbook was configured to only include suburbs with a postcode postcode less than {0}.", mParams.PostcodeTo));

            int AllocationAgeThreshold = ApplicationSettingAS.GetAllocationAgeThresholdSetting();
            output.Add(String.Format("This workbook will expire after {0} which means the upload process will reject it after that date.", today.AddDays(AllocationAgeThreshold).ToLongDateString()));
            output.Add("This workbook will be validated before it is accepted for integration back into the system.");
            output.Add("A job type group assumes ALL child job types have that allocation.");
            output.Add("Contractor priority can only overlap by Suburb OR by job type. Not both. If this condition is detected, the upload validation will fail.");
            output.Add("The contractor allocation validation business rules from Vendor Maintenance in EasyBuild Finance must be obeyed.");
            

            return output;
        }

        private SortedList<int,string> GetSuburbCategoryTypeNameLookup(List<int> ids)
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MenuSuburbCategoryTypeRepository catRepo = new MenuSuburbCategoryTypeRepository(repo);
                var namesLookup = catRepo.GetQuery().AsNoTracking()
                            .Where(t => ids.Contains(t.ID))
                            .Select(t => new { ID = t.ID, Name = t.Name })
                            .ToDictionary(t => t.ID, t => t.Name);




                return new SortedList<int, string>(namesLookup);

            }

            
        }

        private SortedList<int,string> GetSuburbCategoryNameLookup(List<int> ids)
        {
            using (UnitOfWorkMC repo = UnitOfWorkMC.CreateUOWinExportMode())
            {
                SuburbCategoryRepository catRepo = new SuburbCategoryRepository(repo);
                var namesLookup = catRepo.GetQuery().AsNoTracking()
                            .Where(c => ids.Contains(c.ID))
                            .Select(c => new { ID = c.ID, Name = c.Name })
                            .ToDictionary(c => c.ID, c => c.Name);
                return new SortedList<int, string>(namesLookup);

            }

            
        }

        public class ContractorAllocationParameters : IDataTransformParameters
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _Filename;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Boolean _GenerateHeader;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _SuperType;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private bool _UserRequested;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Boolean _IsAllocationBooklet;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private bool _IsForReupload;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int? _ClientCompanyID;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private List<int> _JobTypeGroups;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _PostcodeFrom;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _PostcodeTo;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Dictionary<int, List<int>> _Categories;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Guid _WorkBookGUID;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int _UserID;

            public ContractorAllocationParameters()
            {
            }

            public string Filename
            {
                get
                {
                    return _Filename;
                }
                set
                {
                    _Filename = value;
                }
            }

            public Boolean GenerateHeader
            {
                get
                {
                    return _GenerateHeader;
                }
                set
                {
                    _GenerateHeader = value;
                }
            }

            public string SuperType
            {
                get
                {
                    return _SuperType;
                }
                set
                {
                    _SuperType = value;
                }
            }

            public bool UserRequested
            {
                get
                {
                    return _UserRequested;
                }
                set
                {
                    _UserRequested = value;
                }
            }

            public Boolean IsAllocationBooklet
            {
                get
                {
                    return _IsAllocationBooklet;
                }
                set
                {
                    _IsAllocationBooklet = value;
                }
            }
            public bool IsForReupload
            {
                get
                {
                    return _IsForReupload;
                }
                set
                {
                    _IsForReupload = value;
                }
            }


            public int? ClientCompanyID
            {
                get
                {
                    return _ClientCompanyID;
                }
                set
                {
                    _ClientCompanyID = value;
                }
            }

            public List<int> JobTypeGroups
            {
                get
                {
                    return _JobTypeGroups;
                }
                set
                {
                    _JobTypeGroups = value;
                }
            }

            public string PostcodeFrom
            {
                get
                {
                    return _PostcodeFrom;
                }
                set
                {
                    _PostcodeFrom = value;
                }
            }

            public string PostcodeTo
            {
                get
                {
                    return _PostcodeTo;
                }
                set
                {
                    _PostcodeTo = value;
                }
            }

            public Dictionary<int,List<int>> Categories
            {
                get
                {
                    return _Categories;
                }
                set
                {
                    _Categories = value;
                }
            }
            public Guid WorkBookGUID
            {
                get
                {
                    return _WorkBookGUID;
                }
                set
                {
                    _WorkBookGUID = value;
                }
            }

            public int UserID
            {
                get
                {
                    return _UserID;
                }
                set
                {
                    _UserID = value;
                }
            }

            public IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
            {
                throw new NotSupportedException("Generating Contractor Allocation Workbooks like this is not supported");
            }


            public string Serialize()
            {
                var serializer = new XmlSerializer(this.GetType());
                using (var stream = new StringWriter())
                {
                    serializer.Serialize(stream, this);
                    return stream.ToString();
                }
            }
        }
    }


}
