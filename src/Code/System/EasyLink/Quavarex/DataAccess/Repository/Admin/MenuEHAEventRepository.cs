using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;


namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class MenuEHAEventRepository : UOWPatternLib.RepositoryMS<MenuEHAEvent>
    {
        # region ctor
        public MenuEHAEventRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #endregion

        #region methods


        #region <<CUSTOM CODING>>
        //custom/extended methods/properties should go here.

        public MenuEHAEvent getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuEHAEvent> GetQueryByID(int id)
        {
            return this.GetQuery().Where(e => (e.ID == id));
        }

        public string GetNameByID(int id)
        {
            MenuEHAEvent val = getEntityByID(id);
            if (val == null)
                return string.Empty;
            else
                return val.EventName;
        }

        public List<EasyLinkKVP<string, string>> GetDDLEvents()
        {
            DbSet<EasyLinkBusiness.Models.MenuEHAEvent> objset = Context<EasyLinkEntities>().MenuEHAEvent;
            return  objset.Where(_cc => _cc.Status == true).OrderBy(_cc => _cc.ListOrder).Select(_cc => new EasyLinkKVP<string, string>() { Key = _cc.ID.ToString(), Value = _cc.EventName }).ToList();
        }


        #endregion

        #region base methods
        protected internal IQueryable<MenuEHAEvent> GetQuery()
        {
            return this.Context<EasyLinkEntities>().MenuEHAEvent.Select(_e => _e);
        }
        #endregion

        #endregion



    }
}
