using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using EasyLinkBusiness.Utilities;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
	public class MenuAttachmentTypeRepository : RepositoryMS<MenuEHAAttachmentType>
    {

       
		public MenuAttachmentTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
			this.unitOfWork = unitOfWork;
        }

       

        public MenuEHAAttachmentType getEntityByID(int id)
        {
			return GetQueryByID(id).FirstOrDefault();
        }
        
        /// <summary>
        /// GetQueryByID Method
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IQueryable<MenuEHAAttachmentType> GetQueryByID(int id)
        {
            IQueryable<MenuEHAAttachmentType> query = from _a in Context<EasyLinkEntities>().MenuEHAAttachmentType
                                  where _a.ID == id
                                  select _a;

            return query;
        }

		protected internal IQueryable<MenuEHAAttachmentType> GetQueryByIDList(List<int> idList)
		{
            IQueryable<MenuEHAAttachmentType> query = from a in Context<EasyLinkEntities>().MenuEHAAttachmentType
							   where idList.Contains(a.ID)
							   select a;
			return from _a in query select _a;
		}

		protected internal List<EasyLinkGlobals.EasyLinkKVP<int,string>> GetAttachmentDocumentTypes()
		{
		    return Context<EasyLinkEntities>().MenuEHAAttachmentType.Select(_m => new EasyLinkGlobals.EasyLinkKVP<int,string>() { Key = _m.ID, Value = _m.Description }).ToList(); 
		}		
		
		protected internal IQueryable<MenuEHAAttachmentType> GetQuery()
		{
			return from _a in Context<EasyLinkEntities>().MenuEHAAttachmentType select _a; 
		}
		

    }

}
