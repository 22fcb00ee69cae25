using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DTO.CRM;
using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class TransferItemRepository : RepositoryMS<TransferItems>
    {
        public TransferItemRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public TransferItems getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<TransferItems> GetQueryByID(int id)
        {
            return Context<EasyBuildClientEntities>().TransferItems.Where(_ti => _ti.ID == id).Select(_ti => _ti);
        }

        public IQueryable<TransferItems> GetQuery()
        {
            return Context<EasyBuildClientEntities>().TransferItems.Select(_ti => _ti);
        }

        public List<TransferItemsNoContent> GetMetaDataByTypeID(int typeID, DateTime startDate, DateTime endDate, int? iteration)
        {
            return GetQueryByTypeID(typeID, startDate, endDate, iteration).Select(i => new TransferItemsNoContent()
            {
                ApplicationID = i.ApplicationID,
                BinaryItemID = i.BinaryItemID,
                ClientCompanyID = i.ClientCompanyID,
                FileName = i.FileName,
                ID = i.ID,
                InsertedByID = i.InsertedByID,
                InsertedDate = i.InsertedDate,
                Iteration = i.Iteration,
                Successful = i.Successful,
                TypeID = i.TypeID
            }).ToList();
        }

        public IQueryable<TransferItemsNoContent> GetMetaDataQueryByTypeID(int typeID)
        {
            return GetQuery().Where(t => t.TypeID == typeID).Select(i => new TransferItemsNoContent()
            {
                ApplicationID = i.ApplicationID,
                BinaryItemID = i.BinaryItemID,
                ClientCompanyID = i.ClientCompanyID,
                FileName = i.FileName,
                ID = i.ID,
                InsertedByID = i.InsertedByID,
                InsertedDate = i.InsertedDate,
                Iteration = i.Iteration,
                Successful = i.Successful,
                TypeID = i.TypeID
            });
        }

        public bool TransferExistsByFilenameAndType(string filename, TransferType typeID)
        {
            if (string.IsNullOrWhiteSpace(filename))
                return false;

            return Context<EasyBuildClientEntities>().TransferItems.Where(_t => _t.TypeID == (int)typeID && _t.FileName.Equals(filename, StringComparison.CurrentCultureIgnoreCase)).Select(_t => _t).Any();
        }

        public TransferItemsNoContent GetMetaDataByID(int transferItemID)
        {
            return GetMetaDataQueryByID(transferItemID).FirstOrDefault();
        }

        public IQueryable<TransferItemsNoContent> GetMetaDataQueryByID(int transferItemID)
        {
            return GetQueryByID(transferItemID).Select(t => new TransferItemsNoContent
            {
                ApplicationID = t.ApplicationID,
                BinaryItemID = t.BinaryItemID,
                ClientCompanyID = t.ClientCompanyID,
                FileName = t.FileName,
                ID = t.ID,
                InsertedByID = t.InsertedByID,
                InsertedDate = t.InsertedDate,
                Iteration = t.Iteration,
                Successful = t.Successful,
                TypeID = t.TypeID
            });
        }

        protected internal IQueryable<TransferItems> GetQueryByTypeID(int typeID, DateTime startDate, DateTime endDate, int? iteration)
        {
            return Context<EasyBuildClientEntities>().TransferItems.Where(_i => (_i.TypeID == typeID && _i.InsertedDate >= startDate && _i.InsertedDate <= endDate) && ((!iteration.HasValue) || (_i.Iteration == iteration.Value))).Select(_i => _i);
        }

        protected internal IQueryable<TransferItems> GetQueryByIDList(List<int> idList)
        {
            var query = Context<EasyBuildClientEntities>().TransferItems.Where(t => idList.Contains(t.ID));

            return query.Select(_ti => _ti);
        }

    }
}
