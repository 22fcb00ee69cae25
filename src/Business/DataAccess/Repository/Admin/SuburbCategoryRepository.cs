using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkBusiness.DTO.Admin.Suburbs;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
  public class SuburbCategoryRepository : RepositoryMS<EHASuburbCategory>
  {
    public const int NameFieldMaxLength = 30; //The maximum length of the Name field on DB table

    public SuburbCategoryRepository(MultiContextUnitOfWork unitOfWork)
    {
      this.unitOfWork = unitOfWork;
    }

    public override EHASuburbCategory getEntityByID(int id)
    {
      return GetQueryByID(id).FirstOrDefault();
    }

    public override IQueryable<EHASuburbCategory> GetQueryByID(int id)
    {
      return GetQuery().Where(sc => sc.ID == id);
    }

    /// <summary>
    ///Execute the query that returns all Suburb Category rows with the given category type ID. 
    /// </summary>
    protected internal IQueryable<EHASuburbCategory> GetQueryByTypeID(int categoryTypeID)
    {
      return GetQuery().Where(sc => sc.CategoryTypeID == categoryTypeID);
    }

    protected internal IQueryable<EHASuburbCategory> GetQuery()
    {
      return Context<EasyLinkEntities>().EHASuburbCategory.Select(_sc => _sc);
    }

    /// <summary>
    ///Execute the query that returns all raw results needed to populate the SuburbCategorisationGrid.The suburbIDList refers to the list of suburbs
    ///for the selected Local (State) Market or Advertiser Website. 
    /// </summary>
    protected internal IQueryable<SuburbCategorisationGridDTO.SuburbCategorisationRawItem> GetRawCategoryQueryBySuburbIDListAndViewableCategoryTypes(List<int> suburbIDList)
    {
      IQueryable<EHASuburbCategory> SuburbCategoryQuery = Context<EasyLinkEntities>().EHASuburbCategory;
      IQueryable<EHASuburb> SuburbQuery = Context<EasyLinkEntities>().EHASuburb.Where(s => suburbIDList.Contains(s.SuburbID));
      return SuburbCategoryQuery.Join(SuburbQuery,
                                        (EHASuburbCategory _sc) => _sc.ID,
                                        (EHASuburb _s) => _s.CategoryID,
                                        (_sc, _s) => new { _sc = _sc, _s = _s }).Where(_sc => _sc._sc.MenuDALDEFENSuburbCategoryType.Status == true &&
                                                                                                 _sc._sc.MenuDALDEFENSuburbCategoryType.ShowInCategorisation == true).Select(_sc => new SuburbCategorisationGridDTO.SuburbCategorisationRawItem { SuburbID = _sc._s.SuburbID,
                                                                                                                                                                                                    CategoryTypeID = _sc._sc.CategoryTypeID,
                                                                                                                                                                                                    CategoryName = _sc._sc.Name });

    }

    protected internal EHASuburbCategory Add(int SuburbCategoryTypeID,
                               string Name,
                               int insertedByID)
    {
      if (SuburbCategoryTypeID == 0) throw new InvalidConstraintException("Suburb Category Type ID not supplied");
      if (string.IsNullOrWhiteSpace(Name)) throw new NullReferenceException("Suburb Category Name not supplied");
      if (Name.Length > NameFieldMaxLength) throw new InvalidOperationException("Suburb Category name contains too many characters");

      EHASuburbCategory newSuburbCategory = new EHASuburbCategory { CategoryTypeID = SuburbCategoryTypeID,
                                                            Name = Name,
                                                            UpdatedByID = insertedByID,
                                                            UpdatedDate = DateTime.Now };

      unitOfWork.context<EasyLinkEntities>().EHASuburbCategory.Add(newSuburbCategory);
      return newSuburbCategory;
    }

    protected internal EHASuburbCategory Update(int SuburbCategoryID,
                                int SuburbCategoryTypeID,
                                string Name,
                               int updatedByID)
    {
      if (SuburbCategoryTypeID == 0) throw new InvalidConstraintException("Suburb Category Type ID not supplied");
      if (string.IsNullOrWhiteSpace(Name)) throw new NullReferenceException("Suburb Category Name not supplied");
      if (Name.Length > NameFieldMaxLength) throw new InvalidOperationException("Suburb Category name contains too many characters");


      EHASuburbCategory updatedSuburbCategory = getEntityByID(SuburbCategoryID);

      if (updatedSuburbCategory == null) throw new NullReferenceException("Suburb Category could not be found for ID: " + SuburbCategoryID.ToString());

      updatedSuburbCategory.CategoryTypeID = SuburbCategoryTypeID;
      updatedSuburbCategory.Name = Name;
      updatedSuburbCategory.UpdatedByID = updatedByID;
      updatedSuburbCategory.UpdatedDate = DateTime.Now;

      return updatedSuburbCategory;
    }

    protected internal void Delete(int suburbCategoryID)
    {

      //create a new EHASuburbCategory object and set its ID. This is required for the getAttach Entity to be able to delete the record
      EHASuburbCategory DeleteCategory = new EHASuburbCategory { ID = suburbCategoryID };

      //Attach method peforms a similar role to Entitys "load" or "get" query, obtaining the record from db and placing it into the DbSet for context of management.
      //Attching ensures that the object is in a Persistence state, without this the Remove function could not update/locate the record.
      DbSet<EHASuburbCategory> dbSet = unitOfWork.context<EasyLinkEntities>().EHASuburbCategory;
      dbSet.Attach(DeleteCategory);
      dbSet.Remove(DeleteCategory);

    }

    /// <summary>
    /// Get all Suburb Categories as a key-value pair where the key is the suburb category ID and the value is the suburb category name.<br/>
    /// Note: The suburb category is only selected if the related suburb category type has the KPIFilter property set to true.
    /// </summary>
    public List<EasyLinkKVP<int, string>> GetSuburbCategoryForLocaleFilter()
    {
      return (from _sc in Context<EasyLinkEntities>().EHASuburbCategory
                 join _sct in Context<EasyLinkEntities>().MenuDALDEFENSuburbCategoryType
                 on _sc.CategoryTypeID equals _sct.ID
              where _sct.KPIFilter == true
              orderby _sc.Name
              select new EasyLinkKVP<int, string> { Key = _sc.ID, Value = _sc.Name }).ToList();
    }
  }
}
