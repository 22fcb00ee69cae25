using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;



namespace EasyLinkBusiness.DataAccess.Repository.Job
{
	public class MenuJobStatusRepository : RepositoryMS<MenuEHAJobViewStatus>
    {

        public MenuJobStatusRepository(MultiContextUnitOfWork unitOfWork)
        {
			this.unitOfWork = unitOfWork;
        }

        public MenuEHAJobViewStatus getEntityByID(int id)
        {
			return GetQueryByID(id).FirstOrDefault();
        }

        /// <summary>
        /// GetQueryByID Method
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IQueryable<MenuEHAJobViewStatus> GetQueryByID(int id)
        {
            IQueryable<MenuEHAJobViewStatus> query = from _s in Context<EasyLinkEntities>().MenuEHAJobViewStatus
                                  where _s.ID == id
                                  select _s;

            return query;
        }

		protected internal IQueryable<MenuEHAJobViewStatus> GetQueryByIDList(List<int> idList)
		{
            IQueryable<MenuEHAJobViewStatus> query = from s in Context<EasyLinkEntities>().MenuEHAJobViewStatus
							   where idList.Contains(s.ID)
							   select s;
			return from _s in query select _s;
		}
		
		protected internal IQueryable<MenuEHAJobViewStatus> GetQuery()
		{
			return from _s in Context<EasyLinkEntities>().MenuEHAJobViewStatus select _s; 
		}

        protected internal bool GetIsWorkflowStep(EasyLinkGlobals.Enums.JobStatus statusID)
        {
            return GetQueryByID((int)statusID).Select(s => s.WorkFlowStep).FirstOrDefault() ?? false;
        }
    }
}
