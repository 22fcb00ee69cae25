using System;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;
using System.Collections.Generic;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MenuTransferTypeRepository : RepositoryMS<MenuTransferType>
    {
        public MenuTransferTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }


        public MenuTransferType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuTransferType> GetQueryByID(int id)
        {
            return from _tt in Context<EasyBuildClientEntities>().MenuTransferType
                   where _tt.ID == id
                   select _tt;
        }


        protected internal IQueryable<MenuTransferType> GetQueryByIDList(List<int> idList)
        {
            return from t in Context<EasyBuildClientEntities>().MenuTransferType
                   where idList.Contains(t.ID)
                   select t;
        }

        protected internal IQueryable<MenuTransferType> GetQuery()
        {
            return from _tt in Context<EasyBuildClientEntities>().MenuTransferType
                   select _tt;
        }


        protected internal MenuTransferType Add(string name, string format, int listOrder, int? clientCompanyID)
        {
            Validate(name, format);

            var newTransferType = new MenuTransferType();
            newTransferType.ID = GetNextID();
            newTransferType.Name = name;
            newTransferType.Format = format;
            newTransferType.ListOrder = listOrder;
            newTransferType.ClientCompanyID = clientCompanyID;
            newTransferType.Status = true;

            Context<EasyBuildClientEntities>().MenuTransferType.Add(newTransferType);

            return newTransferType;
        }

        protected internal MenuTransferType Update(int transferTypeID, MenuTransferType transferType, string name, bool status, int listOrder, string format, int? clientCompanyID)
        {
            Validate(name, format);

            if (transferType == null) 
                transferType = getEntityByID(transferTypeID);

            if (transferType == null)
                throw new NullReferenceException($"Transfer Type not found for ID {transferTypeID}");

            if (Context<EasyBuildClientEntities>().Entry<MenuTransferType>(transferType).State == System.Data.Entity.EntityState.Detached)
                Context<EasyBuildClientEntities>().MenuTransferType.Attach(transferType);

            transferType.Name = name;
            transferType.Format = format;
            transferType.ListOrder = listOrder;
            transferType.ClientCompanyID = clientCompanyID;
            transferType.Status = status;

            return transferType;
        }

        int GetNextID()
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MenuTransferTypeRepository repo = new MenuTransferTypeRepository(unitOfWork);

                var maxID = repo.GetQuery().Select(t => t.ID).Max(i => (int?)i);

                if (maxID.HasValue)
                {
                    return checked(maxID.Value + 1);
                }
            }

            return 1; //first row
        }

        private bool Validate(string name, string format)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new NullReferenceException("Transfer Type Name not provided");

            if (string.IsNullOrWhiteSpace(format))
                throw new NullReferenceException("Transfer Type Format not provided");

            if (name.Length > 50)
                throw new System.Data.InvalidConstraintException($"Transfer Type Name is too long '{name}' - {name.Length} chars");

            if (format.Length > 10)
                throw new System.Data.InvalidConstraintException($"Transfer Type Format is too long '{format}' - {format.Length} chars");

            return true;
        }
    }
}
