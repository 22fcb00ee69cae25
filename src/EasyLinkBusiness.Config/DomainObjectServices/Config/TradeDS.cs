using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DataAccess;

using EasyLinkBusiness.DTO.Config;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DataAccess.Repository.Admin;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class TradeDS
    {
        private int mUserID;
        private int? mSessionID;

        public TradeDS(int userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        public List<EasyLinkKVP<int, string>> GetActiveTradesForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> listOfTrades = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
            {
                listOfTrades.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });
            }
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuTradeRepository repTrade = new MenuTradeRepository(uow);
                listOfTrades.AddRange((from t in repTrade.GetQuery()
                                       orderby t.Name
                                       select new EasyLinkKVP<int, string>() { Key = t.ID, Value = t.Name }).ToList());
            }
            return listOfTrades;
        }

        public List<EasyLinkKVP<int, string>> GetActiveJobTypeGroupsForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> listOfGHPs = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
            {
                listOfGHPs.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });
            }
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobTypeGroupRepository repGHP = new JobTypeGroupRepository(uow);
                listOfGHPs.AddRange((from g in repGHP.GetQueryByActiveJALVIREN()
                                     orderby g.ListOrder
                                     select new EasyLinkKVP<int, string>() { Key = g.ID, Value = g.Code }).ToList());
            }
            return listOfGHPs;
        }

        public TradeDTO GetTradeByID(int tradeID)
        {
            TradeDTO dto = new TradeDTO();
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuTradeRepository repTrade = new MenuTradeRepository(uow);
                JobTypeGroupRepository repJTG = new JobTypeGroupRepository(uow);
                dto.Trade = repTrade.getEntityByID(tradeID);
                List<int> pJTG = dto.Trade.EHATradeJobTypeGroup.Select(tjtg => tjtg.JobTypeGroupID).ToList();
                dto.JobTypeGroups = (from g in repJTG.GetQueryByActiveJALVIREN()
                                     where pJTG.Contains(g.ID)
                                     orderby g.ListOrder
                                     select new EasyLinkKVP<int, string>() { Key = g.ID, Value = g.Code }).ToList();
            }
            return dto;
        }

        public bool CheckTradeNameUnique(string nameToCheck, int? tradeID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuTradeRepository repTrade = new MenuTradeRepository(uow);
                IQueryable<MenuEHATrade> qTrade = from q in repTrade.GetQuery()
                                                  where q.Name == nameToCheck
                                                  select q;
                if (tradeID.HasValue)
                {
                    qTrade = from q in qTrade
                             where q.ID != tradeID.Value
                             select q;
                }

                return !qTrade.Any();
            }
        }

        public MenuEHATrade AddNewTrade(string name, List<int> jobTypeGroupIDs)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuTradeRepository repTrade = new MenuTradeRepository(uow);
                MenuEHATrade newTrade = repTrade.Add(name, mUserID, jobTypeGroupIDs);
                uow.SaveAllChanges();
                return newTrade;
            }
        }

        public MenuEHATrade UpdateTrade(int tradeID, string name, bool status, List<int> jobTypeGroupIDs)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuTradeRepository repTrade = new MenuTradeRepository(uow);
                TradeJobTypeGroupRepository repTradeGHA = new TradeJobTypeGroupRepository(uow);
                MenuEHATrade updtTrade = repTrade.Update(tradeID, name, status);
                repTradeGHA.Merge(tradeID, mUserID, jobTypeGroupIDs);
                uow.SaveAllChanges();
                return updtTrade;
            }
        }

        public bool CheckJobTypeGroupUnallocated(int jobTypeGroupID, int? tradeID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                TradeJobTypeGroupRepository repTradeGHA = new TradeJobTypeGroupRepository(uow);
                IQueryable<EHATradeJobTypeGroup> qTradeGHA = repTradeGHA.GetQueryByJobTypeGroupID(jobTypeGroupID);
                if (tradeID.HasValue)
                {
                    qTradeGHA = from q in qTradeGHA
                                where q.TradeID != tradeID.Value
                                select q;
                }

                return !qTradeGHA.Any();
            }
        }

        public bool CheckJobTypeGroupsUnallocated(List<int> jobTypeGroupIDs, int? tradeID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                TradeJobTypeGroupRepository repTradeGHA = new TradeJobTypeGroupRepository(uow);
                IQueryable<EHATradeJobTypeGroup> qTradeGHA = repTradeGHA.GetQueryByJobTypeGroupIDList(jobTypeGroupIDs);
                if (tradeID.HasValue)
                {
                    qTradeGHA = from q in qTradeGHA
                                where q.TradeID != tradeID.Value
                                select q;
                }

                return !qTradeGHA.Any();
            }
        }
    }
}
