using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using EasyLinkBusiness.Utilities;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
#pragma warning disable
    public class MenuJobNoteTypeRepository : RepositoryMS<MenuEHAJobNoteType>
    {

        public MenuJobNoteTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
			this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// GetByID Method
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MenuEHAJobNoteType GetByID(int id)
        {
            return Context<EasyLinkEntities>().MenuEHAJobNoteType.Where(_nt => _nt.ID == id).FirstOrDefault();
        }

        public MenuEHAJobNoteType getEntityByID(int id)
        {
			return GetByID(id);
        }
        
        /// <summary>
        /// GetQueryByID Method
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IQueryable<MenuEHAJobNoteType> GetQueryByID(int id)
        {
            IQueryable<MenuEHAJobNoteType> query = from _nt in Context<EasyLinkEntities>().MenuEHAJobNoteType
                                  where _nt.ID == id
                                  select _nt;

            return query;
        }

		protected internal IQueryable<MenuEHAJobNoteType> GetQueryByIDList(List<int> idList)
		{
		    IQueryable<MenuEHAJobNoteType> query = from m in Context<EasyLinkEntities>().MenuEHAJobNoteType
							   where idList.Contains(m.ID)
							   select m;
			return from _m in query select _m;
		}
    }
#pragma warning restore
}
