using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class SuburbRepository : RepositoryMS<EHASuburb>
    {
        public SuburbRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        

        public override EHASuburb getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }


        public override IQueryable<EHASuburb> GetQueryByID(int id)
        {
            return GetQuery().
                    Where(s => s.ID == id);
        }

        protected internal IQueryable<EHASuburb> GetQueryBySuburbID(int suburbID)
        {
            return GetQuery()
                    .Where(s => s.SuburbID == suburbID);
        }

        protected internal IQueryable<EHASuburb> GetQueryByCategoryID(int categoryID)
        {
            return GetQuery()
                    .Where(s => s.CategoryID == categoryID);
        }

        protected internal IQueryable<EHASuburb> GetQueryBySuburbIDCategoryID(int suburbID,int categoryID)
        {
            return GetQuery()
                    .Where(
                        s => s.SuburbID == suburbID && 
                        s.CategoryID == categoryID);
        }

        protected internal IQueryable<EHASuburb> GetQueryByCategoryTypeID(int categoryTypeID)
        {
            return GetQuery()
                    .Where(s => s.EHASuburbCategory.CategoryTypeID == categoryTypeID);
        }

        protected internal IQueryable<EHASuburb> GetQueryByTypeIDSuburbIDList(int categoryTypeID,List<int> suburbIDList)
        {
            return GetQuery()
                    .Where(s => s.EHASuburbCategory.CategoryTypeID == categoryTypeID && 
                        suburbIDList.Contains( s.SuburbID ));
        }

        protected internal IQueryable<EHASuburb> GetQuery()
        {
            return Context<EasyLinkEntities>().EHASuburb
                        .Select(_s => _s);
        }

        protected internal EHASuburb AddUpdate(int suburbID, int categoryID, int categoryTypeID, int updatedByID)
        {
            EHASuburb entity = null;
            List<EHASuburb> entityList = GetQueryByCategoryTypeID(categoryTypeID)
                    .Where(s => s.SuburbID == suburbID )
                    .ToList();

            if (entityList.Any())
            {
                entity = entityList.First();

                if (entity.CategoryID != categoryID)
                {
                    entity.CategoryID = categoryID;
                    entity.UpdatedByID = updatedByID;
                    entity.UpdatedDate = DateTime.Now;
                }

                if (entityList.Count > 1)
                {
                    for (int x = 1; x <= entityList.Count - 1; x++)
                    {
                         unitOfWork.context<EasyLinkEntities>().EHASuburb.Remove(entityList[x]);
                    }
                }
            
            }
            else 
            {

                entity = new EHASuburb();
                entity.CategoryID = categoryID;
                entity.SuburbID = suburbID;
                entity.UpdatedByID = updatedByID;
                entity.UpdatedDate = DateTime.Now;
                unitOfWork.context<EasyLinkEntities>().EHASuburb.Add(entity);

            }

            return entity;
        }

        protected internal List<EHASuburb> AddUpdate(List<int> suburbIDList, int categoryID, int categoryTypeID, int updatedByID)
        {
            List<EHASuburb> entityList = GetQuery()
                    .Where(s => suburbIDList.Contains(s.SuburbID) && s.EHASuburbCategory.CategoryTypeID == categoryTypeID)
                    .ToList();

            
            foreach (EHASuburb suburb in entityList)
            {
                if (suburb.CategoryID != categoryID)
                {
                    suburb.CategoryID = categoryID;
                    suburb.UpdatedByID = updatedByID;
                    suburb.UpdatedDate = DateTime.Now;
                }
            } 


            List<int> updateSuburbIDList = entityList.Select(s => s.SuburbID).ToList();
            suburbIDList = suburbIDList.Except(updateSuburbIDList).ToList();
            List<EHASuburb> newEntity = new List<EHASuburb>();
            foreach(int suburbID in suburbIDList){
                
                EHASuburb ehaSuburb = new EHASuburb();
                ehaSuburb.SuburbID = suburbID;
                ehaSuburb.CategoryID = categoryID;
                ehaSuburb.UpdatedByID = updatedByID;
                ehaSuburb.UpdatedDate = DateTime.Now;
                

                newEntity.Add(ehaSuburb);
            }

            if (newEntity.Any())
                unitOfWork.context<EasyLinkEntities>().EHASuburb.AddRange(newEntity);


            List<List<EHASuburb>> deleteEntitiesList = entityList.
                                                            GroupBy(s => s.SuburbID).
                                                            Where(s => s.Count() > 1).
                                                            Select(s => s.ToList()).
                                                            ToList();

            if (deleteEntitiesList != null && deleteEntitiesList.Any())
            {
                foreach(List<EHASuburb> deleteEntities in deleteEntitiesList)
                {
                    
                    for (int x = 1; x <= deleteEntities.Count - 1; x++)
                    {
                         unitOfWork.context<EasyLinkEntities>().EHASuburb.Remove(deleteEntities[x]);
                    }
                }

            }



            List<EHASuburb> returnEntity = entityList.Union(newEntity).ToList();

            return returnEntity;
        }

        protected internal void Delete(int suburbID, int categoryTypeID)
        {
            List<EHASuburb> entityList = GetQueryBySuburbID(suburbID)
                .Where(s => s.EHASuburbCategory.CategoryTypeID == categoryTypeID)
                .ToList();

            unitOfWork.context<EasyLinkEntities>().EHASuburb.RemoveRange(entityList);
        }

        protected internal void Delete(List<int> suburbIDList,int categoryTypeID)
        {
            List<EHASuburb> entityList = GetQuery()
                .Where(s => suburbIDList.Contains(s.SuburbID)
                 && s.EHASuburbCategory.CategoryTypeID == categoryTypeID)
                .ToList();

            unitOfWork.context<EasyLinkEntities>().EHASuburb.RemoveRange(entityList);
        }


    }
}
