using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
	public class SuburbCategorisationDS
	{

		#region Constructor

		private int mUserID;
		private int? mSessionID;

		public SuburbCategorisationDS(int userID, int? sessionID)
		{
			mUserID = userID;
			mSessionID = sessionID;
		}

		#endregion

		#region Category Country State Data Sets
		/// <summary>
		/// This is the source data set for the category type selector dropdown.
		/// </summary>
		public List<EasyLinkKVP<int, string>> GetUserAssignableSuburbCategoryTypesForDDL(bool addBlank)
		{
			List<EasyLinkKVP<int, string>> returnList = new List<EasyLinkKVP<int, string>>();
			if (addBlank) returnList.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository rep = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(uow);
				returnList.AddRange(rep.GetQuery().Where(s => s.Status && s.UserAssignable).OrderBy(s => s.ListOrder).Select(s => new EasyLinkKVP<int, string> { Key = s.ID, Value = s.Name }).ToList());
			}

			return returnList;
		}


		#endregion

		#region Category Search and Display

		public DTO.Admin.Suburbs.SuburbCategoryDTO GetSuburbCategory(int suburbCategoryID)
		{
			DTO.Admin.Suburbs.SuburbCategoryDTO returnDTO = new DTO.Admin.Suburbs.SuburbCategoryDTO();
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				returnDTO.Category = rep.getEntityByID(suburbCategoryID);
				if (returnDTO.Category != null)
				{
					returnDTO.SuburbCount = returnDTO.Category.EHASuburb.Count;
				}
			}
			return returnDTO;
		}

		/// <summary>
		/// Responds with true if there is already a suburbcategory type record bearing the name entered. 
		/// </summary>
		/// <param name="nameToCheck"></param>
		/// <returns></returns>
		/// <remarks>The following account for reusing the same name during an update request. The current record we are updating may have the name we are checking.
		/// If we are passed the scId, we are performing an update. Look for any records having this passed name, EXCLUDING the record we are updating.
		///</remarks>
		public bool CheckSuburbCategoryNameExists(string nameToCheck, int suburbCategoryTypeID, int? SelectedSuburbCategoryID)
		{
			if (string.IsNullOrWhiteSpace(nameToCheck)) return false;

			//We may be checking for a record with the suburb name. So we are looking in our records for any matches. 
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				IQueryable<Models.EHASuburbCategory> query = rep.GetQuery().Where(t => t.CategoryTypeID == suburbCategoryTypeID && t.Name.Equals(nameToCheck, StringComparison.CurrentCultureIgnoreCase));

				//If there is a scId, we are performing an update. Look for any records having this passed name, EXCLUDING the record we are updating.
				if (SelectedSuburbCategoryID.HasValue)
				{
					query = query.Where(t => t.ID != SelectedSuburbCategoryID.Value);
				}

				return query.Any();
			}
		}

		/// <summary>
		/// This is the query method behind the category grid. 
		/// </summary>
		/// <param name="pageNum"></param>
		/// <param name="pageSize"></param>
		/// <param name="sidx"></param>
		/// <param name="sord"></param>
		/// <param name="searching"></param>
		/// <param name="searchField"></param>
		/// <param name="searchOper"></param>
		/// <param name="searchString"></param>
		/// <param name="categoryTypeFilter">Pass a string or a number, the system will attempt to parse it for a type ID.</param>
		/// <returns></returns>
		public DTO.Admin.Suburbs.SuburbCategoryGridDTO GetSuburbCategoriesForGrid(int pageNum, int pageSize, string sidx, string sord,
										 bool searching, string searchField, string searchOper, string searchString, string categoryTypeFilter)
		{
			if (string.IsNullOrWhiteSpace(categoryTypeFilter)) categoryTypeFilter = string.Empty;
			int categoryTypeFilterInt = 0;
			int.TryParse(categoryTypeFilter, out categoryTypeFilterInt);

			DTO.Admin.Suburbs.SuburbCategoryGridDTO returnDTO = new DTO.Admin.Suburbs.SuburbCategoryGridDTO();
			returnDTO.PageSize = pageSize;
			returnDTO.PageNumber = pageNum;
			int skipSpaces = checked((pageNum - 1) * pageSize);
			string strOrder = BuildOrderClause<DTO.Admin.Suburbs.SuburbCategoryGridDTO.SuburbCategoryGridDTOItem>(sidx, sord);

			//Get the total category records found
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				IQueryable<Models.EHASuburbCategory> totalResultsQ = rep.GetQuery();

				//Filter by type scope if the caller requests it.
				if (categoryTypeFilterInt != 0)
				{
					totalResultsQ = totalResultsQ.Where(c => c.CategoryTypeID == categoryTypeFilterInt);
				}

				//Search if requested.
				totalResultsQ = totalResultsQ.Where(c => searching ? c.Name.IndexOf(searchString) >= 0 : true);

				returnDTO.RecordCount = totalResultsQ.Count();

				returnDTO.SourceData = totalResultsQ.Select(c => new DTO.Admin.Suburbs.SuburbCategoryGridDTO.SuburbCategoryGridDTOItem { ID = c.ID, TypeID = c.CategoryTypeID, Name = c.Name, SuburbsUsing = c.EHASuburb.Count }).OrderBy(strOrder).Skip(skipSpaces).Take(pageSize).ToList();

				return returnDTO;
			}
		}

		/// <summary>
		/// Search for category names. Provide a category type ID to limit results to the type in question.
		/// </summary>
		/// <param name="searchPhrase"></param>
		/// <param name="categoryTypeID">Provide a category type ID to limit the search to results within a type scope.</param>
		/// <returns></returns>
		public DTO.SearchPickerPluginDTO SearchForCategoryByType(string searchPhrase, int categoryTypeID, int? maxResults)
		{
			if (maxResults.HasValue)
			{
				if (maxResults > 50) maxResults = 50;
			}
			else
			{
				maxResults = 50;
			}

			DTO.SearchPickerPluginDTO returnDTO = new DTO.SearchPickerPluginDTO();

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				IQueryable<Models.EHASuburbCategory> categoryQuery = rep.GetQuery().Where(c => c.CategoryTypeID == categoryTypeID).Where(c => c.Name.IndexOf(searchPhrase) >= 0);

				returnDTO.SearchResponses = categoryQuery.OrderBy(sc => sc.Name).Take(maxResults.Value).Select(sc => new DTO.SearchPickerPluginDTO.SearchPickerPluginItem { ID = sc.ID, Name = sc.Name, IsValid = true, Text2 = string.Empty }).ToList();
			}

			return returnDTO;
		}

		/// <summary>
		/// Adds a new category of suburbs.
		/// </summary>
		public Models.EHASuburbCategory AddNewCategory(int SuburbCategoryTypeID, string Name)
		{
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				Models.EHASuburbCategory newRecord = rep.Add(SuburbCategoryTypeID, Name, this.mUserID);
				uow.SaveAllChanges();
				return newRecord;
			}
		}

		/// <summary>
		/// Responds with the updated suburb category, or nothing if there was no suburb category with the ID.
		/// </summary>
		/// <param name="SuburbCategoryID"></param>
		/// <returns></returns>
		public Models.EHASuburbCategory UpdateCategory(int SuburbCategoryID, int SuburbCategoryTypeID, string Name)
		{
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				Models.EHASuburbCategory updatedRecord = rep.Update(SuburbCategoryID, SuburbCategoryTypeID, Name, this.mUserID);
				uow.SaveAllChanges();
				return updatedRecord;
			}
		}

		public DTO.Admin.Suburbs.SuburbCategoryValidationDTO ValidateCategory(string categoryName, int categoryTypeID, int? currentCategoryID)
		{
			DTO.Admin.Suburbs.SuburbCategoryValidationDTO returnDTO = new DTO.Admin.Suburbs.SuburbCategoryValidationDTO();
			returnDTO.IsValid = true;

			if (string.IsNullOrWhiteSpace(categoryName))
			{
				returnDTO.IsValid = false;
				returnDTO.NameIsMissing = true;
				return returnDTO;
			}

			if (categoryName.Length > 30)
			{
				returnDTO.IsValid = false;
				returnDTO.NameIsTooLong = true;
				return returnDTO;
			}

			//Check for duplicate names
			if (this.CheckSuburbCategoryNameExists(categoryName, categoryTypeID, currentCategoryID))
			{
				returnDTO.IsValid = false;
				returnDTO.NameIsDuplicated = true;
				return returnDTO;
			}

			return returnDTO;
		}

		/// <summary>
		/// Attempts to delete the suburb category with the Category ID passed in.
		/// </summary>
		/// <param name="SuburbCategoryID"></param>
		/// <returns>More than 0 is returned if the category is currently assigned to suburbs. Otherwise 0 means we deleted the category.</returns>
		/// <remarks></remarks>
		public int DeleteSuburbCategory(int SuburbCategoryID)
		{
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				int suburbsUsing = rep.GetQueryByID(SuburbCategoryID).Select(c => c.EHASuburb.Count).FirstOrDefault();
				if (suburbsUsing > 0) return suburbsUsing;
				rep.Delete(SuburbCategoryID);
				uow.SaveAllChanges();
				return suburbsUsing;
			}
		}

		#endregion

		#region Status / State

		/// <summary>
		/// Provides countries for suburb category filtering purposes.
		/// </summary>
		/// <param name="addBlank"></param>
		/// <returns></returns>
		public List<EasyLinkKVP<int, string>> GetCountriesForDDL(bool addBlank)
		{
			List<EasyLinkKVP<int, string>> returnList = new List<EasyLinkKVP<int, string>>();
			if (addBlank) returnList.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.vw_DALDEFENCountryRepository rep = new DataAccess.Repository.Admin.vw_DALDEFENCountryRepository(uow);
				returnList.AddRange(rep.GetQuery().OrderBy(c => c.Name).Select(c => new EasyLinkKVP<int, string> { Key = c.CountryID, Value = c.Name }).ToList());
			}

			return returnList;
		}

		/// <summary>
		/// Gets a list of states for a number of purposes. 
		/// </summary>
		public List<EasyLinkKVP<int, string>> GetStatesByCountryForDDL(bool addBlank, int countryID)
		{
			List<EasyLinkKVP<int, string>> returnList = new List<EasyLinkKVP<int, string>>();
			if (addBlank) returnList.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.EasyBuild.MenuStateRepository rep = new DataAccess.Repository.EasyBuild.MenuStateRepository(uow);
				returnList.AddRange(rep.GetQuery().Where(s => s.CountryID == countryID).OrderBy(s => s.Name).Select(s => new EasyLinkKVP<int, string> { Key = s.ID, Value = s.Name }).ToList());
			}

			return returnList;
		}
		#endregion

		#region Area of Interest
		/// <summary>
		/// Gets a list of states that the users have marked as areas of interest, which can then be used to filter the list of suburbs they are able to see for categorisation.
		/// </summary>
		public DTO.Admin.Suburbs.AreasOfInterestDTO GetAreasOfInterest()
		{
			DTO.Admin.Suburbs.AreasOfInterestDTO returnDTO = new DTO.Admin.Suburbs.AreasOfInterestDTO();

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Config.ApplicationSettingRepository settingRep = new DataAccess.Repository.Config.ApplicationSettingRepository(uow);
				DataAccess.Repository.EasyBuild.MenuStateRepository stateRep = new DataAccess.Repository.EasyBuild.MenuStateRepository(uow);
				DataAccess.Repository.EasyBuild.MenuCountryRepository countryRep = new DataAccess.Repository.EasyBuild.MenuCountryRepository(uow);

				//Get the state list that is specified in the payload of JSON.
				List<int> areaOfInterestIDs = settingRep.GetAreaOfInterestSettingPayloadDeserialized();
				if (areaOfInterestIDs != null && areaOfInterestIDs.Any())
				{
					returnDTO.StateList = stateRep.GetQueryByIDList(areaOfInterestIDs).OrderBy(s => s.CountryID).ThenBy(s => s.Name).Select(s => new DTO.EasyBuild.SimpleState { ID = s.ID, Name = s.Name, LongName = s.LongName, CountryID = s.CountryID }).ToList();

					//Get the country list that match the state list.
					List<int> countryIDs = returnDTO.StateList.Select(s => s.CountryID).Distinct().ToList();
					returnDTO.CountryList = countryRep.GetQuery().Where(c => countryIDs.Contains(c.ID)).ToList();
				}
			}

			return returnDTO;
		}

		public bool DeleteAreaOfInterest(int stateID)
		{
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Config.ApplicationSettingRepository settingRep = new DataAccess.Repository.Config.ApplicationSettingRepository(uow);
				CRMData.ApplicationSetting setting = settingRep.DeleteAreaOfInterestSettingSingleState(stateID);
				uow.SaveAllChanges();

				return setting != null;
			}
		}

		public bool AddAreaOfInterest(int stateID)
		{
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Config.ApplicationSettingRepository settingRep = new DataAccess.Repository.Config.ApplicationSettingRepository(uow);
				CRMData.ApplicationSetting setting = settingRep.AddAreaOfInterestSettingSingleState(stateID);
				uow.SaveAllChanges();

				return setting != null;
			}
		}
		#endregion

		#region Suburb Browse For Categorisation
		/// <summary>
		/// This is the principal method behind loading up the category assignment user interface. There are two parts to this. 
		/// Get a list of suburbs if requested by supplying a search phrase, and the list of areas of interest, 
		/// AND provide the screen with a PLAN for the columns for categories, which is the list of CATEGORY TYPES 
		/// that may be visible for categorisation. They may not all be user assignable.
		/// </summary>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <param name="sortIndex"></param>
		/// <param name="sortOrder"></param>
		/// <param name="searching"></param>
		/// <param name="searchField"></param>
		/// <param name="searchOper"></param>
		/// <param name="searchString"></param>
		/// <returns></returns>
		public DTO.Admin.Suburbs.SuburbCategorisationGridDTO GetSuburbCategorisationForGrid(int pageNumber, int pageSize, string sortIndex, string sortOrder,
							  bool searching, string searchField, string searchOper, string searchString, List<int> areasOfInterest)
		{
			DTO.Admin.Suburbs.SuburbCategorisationGridDTO returnDTO = new DTO.Admin.Suburbs.SuburbCategorisationGridDTO();
			returnDTO.PageSize = pageSize;
			returnDTO.PageNumber = pageNumber;
			int skipSpaces = checked((pageNumber - 1) * pageSize);
			string strOrder = BuildOrderClause<DTO.EasyBuild.SimpleSuburb>(sortIndex, sortOrder);

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{

				//Get the main suburb data here. 
				IQueryable<DTO.EasyBuild.SimpleSuburb> resultQuery = GetSuburbCategorySearchQuery(uow, searchString, areasOfInterest);
				returnDTO.RecordCount = resultQuery.Count();
				returnDTO.PageSuburbData = resultQuery.OrderBy(strOrder).Skip(skipSpaces).Take(pageSize).ToList();

				//Get a list of category type IDs to use as headers for the column data in the interface grid.
				DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository stepRep = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(uow);
				returnDTO.ViewableCategoryTypeIDs = stepRep.GetQuery().Where(t => t.Status && t.ShowInCategorisation).OrderBy(t => t.ListOrder).Select(t => t.ID).ToList();

				//Get the category names. We want to display not only the category name, but the category type as a heading in the view.  
				//We need a pure list of category names and nothing else: no ids for the categories or types, just the category names and which suburb they are for.
				DataAccess.Repository.Admin.SuburbCategoryRepository suburbCategoryRep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				try
				{
					returnDTO.PageLookupSuburbCategories = new SortedList<Tuple<int, int>, string>(suburbCategoryRep.GetRawCategoryQueryBySuburbIDListAndViewableCategoryTypes(returnDTO.PageSuburbData.Select(s => s.ID).ToList()).OrderBy(s => s.SuburbID).ThenBy(s => s.CategoryTypeID).ToDictionary(s => new Tuple<int, int>(s.CategoryTypeID, s.SuburbID), s => s.CategoryName), new EasyLinkBusiness.Utilities.Comparers.TupleIntIntComparer());

				}
				catch (Exception)
				{
					returnDTO.PageLookupSuburbCategories = new SortedList<Tuple<int, int>, string>(suburbCategoryRep.GetRawCategoryQueryBySuburbIDListAndViewableCategoryTypes(returnDTO.PageSuburbData.Select(s => s.ID).ToList()).OrderBy(s => s.SuburbID).ThenBy(s => s.CategoryTypeID).ToList().GroupBy(s => new Tuple<int, int>(s.CategoryTypeID, s.SuburbID)).Select(s => s.First()).ToList().ToDictionary(s => new Tuple<int, int>(s.CategoryTypeID, s.SuburbID), s => s.CategoryName), new EasyLinkBusiness.Utilities.Comparers.TupleIntIntComparer());
				}

			}

			return returnDTO;
		}

		/// <summary>
		/// Applies the nominated category choices (for ONE suburb), arriving from the web UI, to the suburb database.
		/// </summary>
		/// <param name="suburbID"></param>
		/// <param name="Categories">A choice with ResetCategory set causes the corresponding assignment to be deleted from the database.</param>
		/// <returns></returns>
		public bool ApplyCategoriesToSuburb(int suburbID, List<DTO.Admin.Suburbs.SuburbCategorisationItemContract> Categories)
		{
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbRepository suburbRep = new DataAccess.Repository.Admin.SuburbRepository(uow);
				foreach (DTO.Admin.Suburbs.SuburbCategorisationItemContract c in Categories)
				{
					if (c.DoNothing) continue;
					if (c.ResetCategory) { suburbRep.Delete(suburbID, c.CategoryTypeID); continue; }
					if (!c.CategoryID.HasValue) continue;
					suburbRep.AddUpdate(suburbID, c.CategoryID.Value, c.CategoryTypeID, this.mUserID);
				}
				uow.SaveAllChanges();
			}
			return true;
		}

		/// <summary>
		/// Applies a category choice to a range of suburbs.
		/// </summary>
		/// <param name="suburbSearchRange"></param>
		/// <param name="categories"></param>
		/// <returns></returns>
		public bool ApplyCategoriesToSuburbRange(string suburbSearchRange, List<int> areasOfInterest, List<DTO.Admin.Suburbs.SuburbCategorisationItemContract> categories)
		{

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbRepository suburbRep = new DataAccess.Repository.Admin.SuburbRepository(uow);

				//Get the list of suburbs to update. 
				IQueryable<DTO.EasyBuild.SimpleSuburb> resultQuery = GetSuburbCategorySearchQuery(uow, suburbSearchRange, areasOfInterest);
				List<int> suburbIDs = resultQuery.Select(s => s.ID).ToList();

				foreach (DTO.Admin.Suburbs.SuburbCategorisationItemContract c in categories)
				{
					if (c.DoNothing) continue;
					if (c.ResetCategory) { suburbRep.Delete(suburbIDs, c.CategoryTypeID); continue; }
					if (!c.CategoryID.HasValue) continue;
					suburbRep.AddUpdate(suburbIDs, c.CategoryID.Value, c.CategoryTypeID, this.mUserID);
				}
				uow.SaveAllChanges();
			}

			return true;
		}

		private static string BuildOrderClause<T>(string sortIndex, string sortOrder)
		{
			System.Reflection.PropertyInfo property = typeof(T).GetProperty((sortIndex ?? string.Empty).Trim(), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
			if (property == null) throw new ArgumentException("Unknown sort column.", "sortIndex");

			string direction = (sortOrder ?? string.Empty).Trim();
			if (direction.Length == 0) return property.Name;
			if (direction.Equals("asc", StringComparison.OrdinalIgnoreCase) || direction.Equals("ascending", StringComparison.OrdinalIgnoreCase)
				|| direction.Equals("desc", StringComparison.OrdinalIgnoreCase) || direction.Equals("descending", StringComparison.OrdinalIgnoreCase))
			{
				return string.Concat(property.Name, " ", direction);
			}
			throw new ArgumentException("Unknown sort direction.", "sortOrder");
		}

		private IQueryable<DTO.EasyBuild.SimpleSuburb> GetSuburbCategorySearchQuery(DataAccess.UnitOfWorkMC uow, string searchPhrase, List<int> areasOfInterest)
		{

			DataAccess.Repository.EasyBuild.MenuSuburbRepository suburbRep = new DataAccess.Repository.EasyBuild.MenuSuburbRepository(uow);
			IQueryable<DTO.EasyBuild.SimpleSuburb> resultQuery = suburbRep.GetSimpleSuburbDTOQueryByStateIDList(areasOfInterest);

			if (!string.IsNullOrWhiteSpace(searchPhrase))
			{
				DTO.Admin.Suburbs.SuburbSearchHelper stringSearchHelper = new DTO.Admin.Suburbs.SuburbSearchHelper(searchPhrase);
				switch (stringSearchHelper.FigureOutSearchType())
				{
					case DTO.Admin.Suburbs.SuburbSearchHelper.SearchTypeEnum.SuburbName:
						resultQuery = resultQuery.Where(s => s.Name.IndexOf(stringSearchHelper.SuburbName) >= 0);
						break;
					case DTO.Admin.Suburbs.SuburbSearchHelper.SearchTypeEnum.Postcode:
						resultQuery = resultQuery.Where(s => s.Postcode.IndexOf(stringSearchHelper.Postcode) >= 0);
						break;
					case DTO.Admin.Suburbs.SuburbSearchHelper.SearchTypeEnum.PostcodeRange:
						//Is postcode start populated?
						if (stringSearchHelper.PostcodeStart != null) resultQuery = resultQuery.Where(s => s.Postcode.CompareTo(stringSearchHelper.PostcodeStart) >= 0);
						//Is postcode finish populated?
						if (stringSearchHelper.PostcodeFinish != null) resultQuery = resultQuery.Where(s => s.Postcode.CompareTo(stringSearchHelper.PostcodeFinish) <= 0);
						break;
					case DTO.Admin.Suburbs.SuburbSearchHelper.SearchTypeEnum.PostCodeList:
						resultQuery = resultQuery.Where(s => stringSearchHelper.PostCodes.Contains(s.Postcode));
						break;
					case DTO.Admin.Suburbs.SuburbSearchHelper.SearchTypeEnum.Category:
						{
							//Since we need to filter the result set to a set of suburbs having an assignment for a suburb category, 
							//we do something unique here, we search for matching suburb categories FIRST, 
							//and use the IDs of the relation table to filter the suburb list afterwards. It is more efficient this way. 
							DataAccess.Repository.Admin.SuburbRepository sbtRatioRep = new DataAccess.Repository.Admin.SuburbRepository(uow);
							List<int> suburbIDsToFilterBy = sbtRatioRep.GetQuery().Where(s => s.EHASuburbCategory.Name.IndexOf(stringSearchHelper.CategoryName) >= 0).Select(s => s.SuburbID).Distinct().ToList();
							resultQuery = resultQuery.Where(s => suburbIDsToFilterBy.Contains(s.ID));
							break;
						}
					case DTO.Admin.Suburbs.SuburbSearchHelper.SearchTypeEnum.Country:
						{
							//We search the suburb view for suburbs in the matching country FIRST, 
							//and use those IDs to filter the suburb list afterwards. 
							DataAccess.Repository.EhaProduct.vw_SuburbClientSuburbRepo svRep = new DataAccess.Repository.EhaProduct.vw_SuburbClientSuburbRepo(uow);
							List<int> suburbIDsToFilterBy = svRep.GetQuery().Where(s => s.CountryCode == stringSearchHelper.CountryCode).Select(s => s.SuburbID).Distinct().ToList();
							resultQuery = resultQuery.Where(s => suburbIDsToFilterBy.Contains(s.ID));
							break;
						}
				}
			}
			return resultQuery;
		}

		/// <summary>
		/// For presenting data in category ddl's. These are sorted lists of EasyLinkKVP's, key is just the ID of the category, value is the Name of the Category.
		/// </summary>
		/// <param name="addBlank"></param>
		/// <returns></returns>
		public List<EasyLinkKVP<int, string>> GetSuburbCategoriesForDDL(bool addBlank)
		{
			List<EasyLinkKVP<int, string>> returnList = new List<EasyLinkKVP<int, string>>();
			if (addBlank) returnList.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				List<EasyLinkKVP<int, string>> categoriesForLocaleFilter = rep.GetSuburbCategoryForLocaleFilter();
				returnList.AddRange(categoriesForLocaleFilter);
			}
			return returnList;
		}

		public DTO.Admin.Suburbs.CategoryDropDownDTO GetSuburbCategoryByTypeID(int suburbCategoryTypeID, bool addBlank)
		{
			DTO.Admin.Suburbs.CategoryDropDownDTO returnDTO = new DTO.Admin.Suburbs.CategoryDropDownDTO();
			returnDTO.SuburbCategoryTypeID = suburbCategoryTypeID;
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				returnDTO.CategoryDDLSource = new List<EasyLinkKVP<int, string>>();
				if (addBlank) returnDTO.CategoryDDLSource.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });
				DataAccess.Repository.Admin.SuburbCategoryRepository rep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				returnDTO.CategoryDDLSource.AddRange(rep.GetQueryByTypeID(suburbCategoryTypeID).OrderBy(c => c.Name).Select(c => new EasyLinkKVP<int, string> { Key = c.ID, Value = c.Name }).ToList());
			}

			return returnDTO;
		}

		public DTO.Admin.Suburbs.SuburbCategorisationSetupDTO GetSuburbCategorisationSetup(bool addBlankForDDLs)
		{
			DTO.Admin.Suburbs.SuburbCategorisationSetupDTO returnDTO = new DTO.Admin.Suburbs.SuburbCategorisationSetupDTO();

			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.Config.ApplicationSettingRepository setupRep = new DataAccess.Repository.Config.ApplicationSettingRepository(uow);
				DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository typeRep = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(uow);
				DataAccess.Repository.Admin.SuburbCategoryRepository catRep = new DataAccess.Repository.Admin.SuburbCategoryRepository(uow);
				returnDTO.StatesOfInterest = setupRep.GetAreaOfInterestSettingPayloadDeserialized();
				returnDTO.CategoryTypes = typeRep.GetQuery().Where(s => s.Status && s.UserAssignable).OrderBy(s => s.ListOrder).ToList();

				//Get the list of suburb categories for the DDL for each one of the category types.
				foreach (Models.MenuDALDEFENSuburbCategoryType cType in returnDTO.CategoryTypes)
				{
					List<EasyLinkKVP<int, string>> newList = new List<EasyLinkKVP<int, string>>();
					if (addBlankForDDLs) newList.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });
					newList.AddRange(catRep.GetQueryByTypeID(cType.ID).OrderBy(c => c.Name).Select(c => new EasyLinkKVP<int, string> { Key = c.ID, Value = c.Name }).ToList());
					returnDTO.CategoryDDLs.Add(cType.ID, newList);
				}

			}

			return returnDTO;
		}

		/// <summary>
		/// Retrieves the suburb categories that the suburb in question currently has, then maps them onto the category type list. This response is used to pre-populate the category list view with the existing suburb category assignments.
		/// </summary>
		/// <param name="SuburbID"></param>
		/// <returns></returns>
		public DTO.Admin.Suburbs.SelectedSuburbCategoryDataDTO GetSuburbCategoryData(int SuburbID)
		{
			DTO.Admin.Suburbs.SelectedSuburbCategoryDataDTO returnDTO = new DTO.Admin.Suburbs.SelectedSuburbCategoryDataDTO();
			using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
			{

				DataAccess.Repository.EasyBuild.MenuSuburbRepository suburbRep = new DataAccess.Repository.EasyBuild.MenuSuburbRepository(uow);
				DataAccess.Repository.EasyBuild.MenuStateRepository stateRep = new DataAccess.Repository.EasyBuild.MenuStateRepository(uow);

				//Get the suburb data
				var suburb = suburbRep.GetQueryByID(SuburbID).Select(s => new { ID = s.ID, Name = s.Name, Postcode = s.PostCode, StateID = s.StateID }).FirstOrDefault();
				if (suburb != null)
				{
					returnDTO.SuburbID = suburb.ID;
					returnDTO.Postcode = suburb.Postcode;
					returnDTO.Name = suburb.Name;
					returnDTO.State = stateRep.GetQueryByID(suburb.StateID).Select(s => s.Name).FirstOrDefault();

					DataAccess.Repository.Admin.SuburbRepository sbtRepo = new DataAccess.Repository.Admin.SuburbRepository(uow);
					returnDTO.Categories = sbtRepo.GetQueryBySuburbID(SuburbID).Select(s => new DTO.Admin.Suburbs.SelectedSuburbCategoryItemDTO { CategoryTypeID = s.EHASuburbCategory.CategoryTypeID, CategoryID = s.CategoryID, CategoryName = s.EHASuburbCategory.Name }).ToList();
				}
			}
			return returnDTO;
		}
		#endregion

	}
}
