using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using UOWPatternLib;


using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;


namespace EasyLinkBusiness.DataAccess.Repository.Job {
    public class MenuWorkTypeRepository : RepositoryMS<MenuEHAWorkType> {



        public MenuWorkTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }



        public MenuEHAWorkType getEntityByID(int id) {
            return GetQueryByID(id).FirstOrDefault();
        }



        public List<EasyLinkKVP<string, string>> GetForDDL(bool addBlank) {
            List<EasyLinkKVP<string,string>> ls = new List<EasyLinkKVP<string,string>>();
            if (addBlank) ls.Add(new EasyLinkKVP<string,string> {Key = String.Empty, Value = String.Empty});
			ls.AddRange(GetQuery().Where(w => w.Status).OrderBy(w=>w.ListOrder).Select(w=> new EasyLinkKVP<string,string> {Key = w.ID.ToString(), Value = w.Name}).ToList());
            return ls;
        }



		public IQueryable<MenuEHAWorkType> GetQueryByID(int id)
		{
			return GetQuery().Where ( w =>
				w.ID == id
			);
		}



		protected internal IQueryable<MenuEHAWorkType> GetQuery()
		{
            return Context<EasyLinkEntities>().MenuEHAWorkType.Select(_w => _w);
		}

    }

}
