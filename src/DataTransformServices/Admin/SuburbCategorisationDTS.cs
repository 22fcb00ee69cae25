using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DTO.Admin.Suburbs;
using EasyLinkBusiness.DTO.EasyBuild;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using System.Data.SqlClient;
using EasyLinkBusiness.Utilities.Comparers;

namespace EasyLinkBusiness.DataTransformServices.Admin
{
	public class SuburbCategorisationDTS: IDataTransFormService
	{
		#region Properties

		private SuburbCategorisationParameters mParams;

		public SuburbCategorisationParameters Params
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

		#endregion //Properties

		public SuburbCategorisationDTS()
		{
			mParams = new SuburbCategorisationParameters();
			mParams.SuperType = mParams.GetType().AssemblyQualifiedName;
			mParams.UserRequested = true;
		}

		#region Methods

		public Type GetParameterType()
		{
			return typeof(SuburbCategorisationParameters);
		}

		public IDataTransformParameters CreateParameterObject()
		{
			var parameters = new SuburbCategorisationParameters();
			parameters.SuperType = parameters.GetType().AssemblyQualifiedName;
			parameters.UserRequested = true;
			return parameters;
		}

		public SuburbCategorisationParameters CreateSearchBasedParameterObject(string searchStr, int userID, ref string filename)
		{
			var parameters = (SuburbCategorisationParameters)CreateParameterObject();
			parameters.SearchPhrase = searchStr;
			parameters.StatesOfInterest = null;
			parameters.SearchHelper = null;
			parameters.GenerateHeader = true;
			parameters.Filename = filename;
			parameters.UserID = userID;
			return parameters;
		}

		public string GenerateTransformAsCSV(IDataTransformParameters @params)
		{
			throw new NotImplementedException("CSV Export not written");
		}

		public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
		{
			if (@params is SuburbCategorisationParameters)
				mParams = (SuburbCategorisationParameters)@params;
			else
			{
				throw new InvalidCastException("The parameters passed in are not of the correct type");
			}

			return GetExcelExportByParams();
		}

		private string GetDefaultExcelFilename()
		{
			return string.Format("NWS Suburb List {0}.xlsx", DateTime.Now.ToString("dd MMM yyyy"));
		}

		private byte[] GetExcelExportByParams()
		{
			if (string.IsNullOrWhiteSpace(mParams.Filename))
				mParams.Filename = GetDefaultExcelFilename();

			if (mParams.StatesOfInterest == null)
				SetDefaultStatesOfInterest();

			if (mParams.SearchHelper == null)
				SetDefaultSearchHelper();

			return GetExcel(GetExportDTO());
		}

		private void SetDefaultStatesOfInterest()
		{
			using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
			{
				var appSettingRepo = new DataAccess.Repository.Config.ApplicationSettingRepository(uow);
				mParams.StatesOfInterest = appSettingRepo.GetAreaOfInterestSettingPayloadDeserialized();
			}
		}

		private void SetDefaultSearchHelper()
		{
			if (string.IsNullOrWhiteSpace(mParams.SearchPhrase))
				mParams.SearchPhrase = null;

			mParams.SearchHelper = new SuburbSearchHelper(mParams.SearchPhrase);
			mParams.SearchHelper.FigureOutSearchType();
		}

		private Dictionary<EasyLinkKVP<int, string>, DataTable> GetExportDTO()
		{
			var states = new Dictionary<EasyLinkKVP<int, string>, DataTable>();
			var categoryMetaData = GetCategoryMetaData();
			var stateData = GetStateData();

			foreach(var state in stateData)
			{
				var dt = CreateDataTable(categoryMetaData);
				var suburbs = GetSuburbsForExport(state.Key);

				var workingList = suburbs;
				List<BaseSuburb> batch = null;
				var increment = 1;

				while (workingList == null || workingList.Count > 0)
				{
					var skip = (increment - 1) * 1000;
					batch = workingList.Skip(skip).Take(1000).ToList();
					if (batch.Any())
					{
						using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
						{
							var suburbCategoryRepo = new SuburbCategoryRepository(uow);
							var clientCompanySuburbRepo = new DataAccess.Repository.EhaProduct.ClientCompanySuburbRepository(uow);
							var clientCompanyRepo = new DataAccess.Repository.EasyBuild.ClientCompanyRepository(uow);

							var batchIDs = batch.Select(s => s.ID).ToList();
							SortedList<Tuple<int, int>, string> suburbCategories = null;

							try
							{
								var allsubcat = suburbCategoryRepo
									.GetRawCategoryQueryBySuburbIDListAndViewableCategoryTypes(batchIDs)
									.AsNoTracking()
									.OrderBy(c=>c.SuburbID)
									.ThenBy(c=>c.CategoryTypeID)
									.ToList();

								suburbCategories = new SortedList<Tuple<int, int>, string>(allsubcat.ToDictionary(s => new Tuple<int, int>(s.SuburbID, s.CategoryTypeID), s => s.CategoryName), new TupleIntIntComparer());
							}
							catch (Exception ex)
							{
								var rawCategoriesNonGrouped = suburbCategoryRepo.GetRawCategoryQueryBySuburbIDListAndViewableCategoryTypes(batchIDs).OrderBy(s => s.SuburbID).ThenBy(s => s.CategoryTypeID).ToList();
								var rawCategories = rawCategoriesNonGrouped.GroupBy(s => new Tuple<int, int>(s.CategoryTypeID, s.SuburbID)).Select(s => s.First()).ToList();
								suburbCategories = new SortedList<Tuple<int, int>, string>(rawCategories.ToDictionary(s => new Tuple<int, int>(s.SuburbID, s.CategoryTypeID), s => s.CategoryName), new TupleIntIntComparer());
							}

							var clientSuburbList = clientCompanySuburbRepo.GetQueryBySuburbIDList(batchIDs).AsNoTracking().OrderBy(cs => cs.SuburbID).Select(cs => new EasyLinkKVP<int, int>() { Key = cs.SuburbID, Value = cs.ClientCompanyID }).Distinct().ToList().GroupBy(cs=>cs.Key).Select(cs=>cs.First()).ToList(); //some suburbs may have multiple clients.
							var clientSuburbLookup = new SortedList<int, int>(clientSuburbList.ToDictionary(cs=>cs.Key, cs=>cs.Value));	

							var clientIDs = clientSuburbList.Select(cs => cs.Value).Distinct().ToList();
							var clientlist = clientCompanyRepo.GetClientCompanyByIDList(clientIDs).AsNoTracking().Select(c => new EasyLinkKVP<int, string>() { Key = c.ID, Value = c.Name }).ToList();

							foreach (var suburb in batch)
							{
								dt.Rows.Add(GenerateDataRow(dt.NewRow(), suburb, suburbCategories, categoryMetaData,clientlist, clientSuburbLookup));
							}
						}
					}											
					
					increment++;
					if (batch == null || batch.Count == 0)
						break;
				}
				states.Add(state, dt);
			}
			return states;

		}

		private List<EasyLinkKVP<int, string>> GetCategoryMetaData()
		{
			using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
			{
				var repo = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(uow);
				return repo.GetQuery().AsNoTracking()
					.Where(t => t.Status && t.UserAssignable)
					.OrderBy(t => t.ListOrder)
					.Select(t => new { t.ID, t.Name })
					.ToList()
					.Select(t => new EasyLinkKVP<int, string>() { Key = t.ID, Value = t.Name })
					.ToList();
			}
		}

		private List<EasyLinkKVP<int, string>> GetStateData()
		{
			if(mParams.StatesOfInterest == null)
				throw new NullReferenceException("States of Interest not defined in params object");

			using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
			{
				var repo = new DataAccess.Repository.EasyBuild.MenuStateRepository(uow);
				return repo.GetQueryByIDList(mParams.StatesOfInterest).AsNoTracking()
					.OrderBy(s=>s.Name)
					.Select(s=> new EasyLinkKVP<int, string>() {Key = s.ID, Value = s.Name})
					.ToList();
			}
		}

		private List<BaseSuburb> GetSuburbsForExport(int stateID)
		{
			if (mParams.SearchHelper == null)
				throw new NullReferenceException("Search Helper not configured in parameter object");

			using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
			{
				var repo = new DataAccess.Repository.EasyBuild.MenuSuburbRepository(uow);
				var query = repo.GetQuery().AsNoTracking();
				query = query.Where(s => s.StateID == stateID);

				if (!string.IsNullOrWhiteSpace(mParams.SearchPhrase))
				{
					switch (mParams.SearchHelper.SearchType)
					{
						case SuburbSearchHelper.SearchTypeEnum.SuburbName:
							query = query.Where(s => s.Name.IndexOf(mParams.SearchHelper.SuburbName) >= 0);
							break;
						case SuburbSearchHelper.SearchTypeEnum.Postcode:
							query = query.Where(s => s.PostCode.IndexOf(mParams.SearchHelper.Postcode) >= 0);
							break;
						case SuburbSearchHelper.SearchTypeEnum.PostcodeRange:
							if (mParams.SearchHelper.PostcodeStart != null)
								query = query.Where(s => s.PostCode.CompareTo(mParams.SearchHelper.PostcodeStart) >= 0);

							if (mParams.SearchHelper.PostcodeFinish != null)
								query = query.Where(s => s.PostCode.CompareTo(mParams.SearchHelper.PostcodeFinish) <= 0);
							break;
						case SuburbSearchHelper.SearchTypeEnum.Category:
							var suburbCategoryRepo = new DataAccess.Repository.Admin.SuburbRepository(uow);

							var suburbIdsMatchingCategoryName = suburbCategoryRepo.GetQuery().Where(s => s.EHASuburbCategory.Name.IndexOf(mParams.SearchHelper.CategoryName) >= 0)
								.Select(s => s.SuburbID).Distinct().ToList();
							query = query.Where(s => suburbIdsMatchingCategoryName.Contains(s.ID));
							break;
					}
				}

				var ordered = query.OrderBy(s => s.Name);

				return ordered.Select(s => new BaseSuburb()
				{
					ID = s.ID,
					Name = s.Name,
					Postcode = s.PostCode
				}).ToList();
			}
		}

		private DataTable CreateDataTable(List<EasyLinkKVP<int, string>> categoryTypes)
		{
			var dt = new DataTable();
			var column = new DataColumn("SuburbName", typeof(string)) {Caption = "Suburb Name"};
			dt.Columns.Add(column);
			column = new DataColumn("Postcode", typeof(string)) { Caption = "Postcode" };
			dt.Columns.Add(column);
			foreach (var category in categoryTypes)
			{
				column = new DataColumn("Category"+category.Key.ToString(), typeof(string)) { Caption = category.Value};
				dt.Columns.Add(column);
			}

			column = new DataColumn("ClientCompany", typeof (string)) {Caption = "Client"};
			dt.Columns.Add(column);

			return dt;
		}

		private DataRow GenerateDataRow(DataRow newDataRow, BaseSuburb suburb, SortedList<Tuple<int, int>, string> pageLookupSuburbCategories, List<EasyLinkKVP<int, string>> categoryTypes, List<EasyLinkKVP<int, string>> clients, SortedList<int, int> clientSuburbLookup)
		{
			newDataRow["SuburbName"] = suburb.Name;
			newDataRow["Postcode"] = suburb.Postcode;
			foreach (var col in categoryTypes)
			{
				var tup = new Tuple<int, int>(suburb.ID, col.Key);
				var v = string.Empty;
				pageLookupSuburbCategories.TryGetValue(tup, out v);
				newDataRow["Category"+ col.Key.ToString()] = v;
			}

			var clientString = string.Empty;
			int clientCompanyID = 0;
			clientSuburbLookup.TryGetValue(suburb.ID, out clientCompanyID);

			clientString = clients.Where(c => c.Key == clientCompanyID).Select(c => c.Value).FirstOrDefault();
			
			newDataRow["ClientCompany"] = clientString ?? string.Empty;

			return newDataRow;
		}

		private byte[] GetExcel(IDictionary<EasyLinkKVP<int, string>, DataTable> data)
		{
			using (var pck = new ExcelPackage())
			{
				pck.Workbook.Properties.Author = "Northwind Services";
				pck.Workbook.Properties.Title = "NWS Suburb Categorisation Export";

				foreach (var state in data)
				{
					var ws = pck.Workbook.Worksheets.Add(state.Key.Value);
					ws.Cells.Style.Font.Size = 11;
					ws.Cells.Style.Font.Name = "Calibri";
					int colNum = 1;
					int rowNum = 1;
					var headersToMakeAutoFilter = new List<ExcelRange>();

					if (state.Value != null)
					{
						foreach (DataColumn dc in state.Value.Columns) //Create Headings
						{
							var cell = ws.Cells[rowNum, colNum];
							//Set Heading Cell Style Elements
							var fill = cell.Style.Fill;
							fill.PatternType = ExcelFillStyle.Solid;
							fill.BackgroundColor.SetColor(Color.LightGray);
							//Set Heading Cell Font Properties
							cell.Style.Font.Bold = true;
							//Set Heading Cell Text
							cell.Value = dc.Caption;
							headersToMakeAutoFilter.Add(cell);
							ws.Column(colNum).Width = this.GetColumnWidth(dc.Ordinal);

							colNum = colNum + 1;
						}
					}

					if (state.Value.Rows.Count > 0)
					{
						//Set Auto filter for headers
						ws.Cells["A1:" + StringHelper.GetExcelStyleColumnName(colNum - 1) + "1"].AutoFilter = true;
						//Populate data 
						ws.Cells["A2"].LoadFromDataTable(state.Value, false);
					}
				}

				return pck.GetAsByteArray();
			}
		}

		private double GetColumnWidth(int colOrdinal)
		{
			switch (colOrdinal)
			{
				case 0:
					return 30;

				case 1:
					return 10;

				default:
					return 30;
			}
		}

		#endregion //Methods

		#region SupportingTypes

		public class SuburbCategorisationParameters: IDataTransformParameters
		{
			public SuburbCategorisationParameters()
			{				
			}

			public string Filename { get; set; }
			public bool GenerateHeader { get; set; }
			public string SuperType { get; set; }
			public bool UserRequested { get; set; }

			[ScheduledExtractParam("Search Phrase", ScheduledExtractParamAttribute.ControlTypes.TextBox)]
			public string SearchPhrase { get; set; }
			public SuburbSearchHelper SearchHelper { get; set; }
			public List<int> StatesOfInterest { get; set; }
			public int UserID { get; set; }

			public IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
			{
				reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty).Replace(".XLSX", string.Empty).Replace(".XLS", string.Empty);
				if (reportSettings.RunDateInFilename)
					reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}", extractGenerationTimestamp.ToString("dd_MMM_yyyy"));

				if (reportSettings.ExtractAsCSV)
					reportSettings.FileName = reportSettings.FileName + ".CSV";
				else
					reportSettings.FileName = reportSettings.FileName + ".XLSX";

				Filename = reportSettings.FileName;

				return this;
			}

			public string Serialize()
			{
				var xmlSerializer = new XmlSerializer(GetType());
				using (var strWriter = new StringWriter())
				{
					xmlSerializer.Serialize(strWriter, this);
					return strWriter.ToString();
				}
			}
		}

		#endregion //SupportingTypes
	}
}
