using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuTradeRepository : RepositoryMS<MenuEHATrade>
    {
        public const int MaxNameLength = 50;

        public MenuTradeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override MenuEHATrade getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHATrade> GetQueryByID(int id)
        {
            return GetQuery().Where(_t => _t.ID == id);
        }

        protected internal IQueryable<MenuEHATrade> GetQuery()
        {
            return (from _t in Context<EasyLinkEntities>().MenuEHATrade
                    select _t);
        }

        protected internal MenuEHATrade Add(string name, int insertedByID, List<int> jobTypeGroupIDs)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new NullReferenceException("Name not provided");
            if (name.Length > MaxNameLength) throw new ConstraintException("Name is too long");

            var menuEHATrade = new MenuEHATrade()
            {
                Name = name,
                Status = true,
                InsertedByID = insertedByID,
                InsertedDate = DateTime.Now,
            };

            foreach(int id in jobTypeGroupIDs)
            {
                menuEHATrade.EHATradeJobTypeGroup.Add(new EHATradeJobTypeGroup
                {
                    JobTypeGroupID = id,
                    InsertedByID = insertedByID,
                    InsertedDate = menuEHATrade.InsertedDate
                });
            }

            this.unitOfWork.context<EasyLinkEntities>().MenuEHATrade.Add(menuEHATrade);

            return menuEHATrade;
        }

        protected internal MenuEHATrade Update(int tradeID, string name, bool status)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new NullReferenceException("Name not provided");
            if (name.Length > MaxNameLength) throw new ConstraintException("Name is too long");

            var tradeEntity = getEntityByID(tradeID);
            if (tradeEntity == null) throw new NullReferenceException("Trade not found for ID " + tradeID.ToString());

            tradeEntity.Name = name;
            tradeEntity.Status = status;

            return tradeEntity;
        }
    }
}
