using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EasyLinkBusiness.CRMData;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class TempSubscriptionBulkImportRepository : RepositoryMS<TempSubscriptionBulkImport>
    {
        public TempSubscriptionBulkImportRepository(MultiContextUnitOfWork uow)
        {
            this.unitOfWork = uow;
        }

        public override TempSubscriptionBulkImport getEntityByID(int id)
        {
            throw new System.InvalidOperationException("Temp Subscription Bulk Import Table does not have an ID");
        }

        public override IQueryable<TempSubscriptionBulkImport> GetQueryByID(int id)
        {
            throw new System.InvalidOperationException("Temp Subscription Bulk Import Table does not have an ID");
        }

        public List<TempSubscriptionBulkImport> GetRecordsByMemberNumber(string MemberNo)
        {
            return GetQuery().Where(t => t.MEM_NBR != null && t.MEM_NBR.Equals(MemberNo, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }

        public IQueryable<TempSubscriptionBulkImport> GetQuery()
        {
            return Context<BulkImporterContext>().TempSubscriptionBulkImport.Select(_t => _t);

        }

        public List<TempSubscriptionBulkImport> DeleteRecords(List<TempSubscriptionBulkImport> records)
        {

            foreach (TempSubscriptionBulkImport item in records)
            {
                if (Context<BulkImporterContext>().Entry<TempSubscriptionBulkImport>(item).State == EntityState.Detached)
                    unitOfWork.context<BulkImporterContext>().TempSubscriptionBulkImport.Attach(item);
            }

            unitOfWork.context<BulkImporterContext>().TempSubscriptionBulkImport.RemoveRange(records);

            return records;
        }

        public List<TempSubscriptionBulkImport> DeleteRecordsWithNoMemberNumber()
        {
            IQueryable<TempSubscriptionBulkImport> query = GetQuery();

            List<TempSubscriptionBulkImport> emptyItems = query.Where(t => t.MEM_NBR == null || (t.MEM_NBR.Trim().Equals(string.Empty))).ToList();

            if (emptyItems != null && emptyItems.Any())
                unitOfWork.context<BulkImporterContext>().TempSubscriptionBulkImport.RemoveRange(emptyItems);

            return emptyItems;
        }


    }
}
