using System.Linq;
using System.Collections.Generic;


using System.Data.Entity;

using EasyLinkBusiness.Models;

using UOWPatternLib;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class MenuReferralSourceRepository : RepositoryMS<MenuReferralSource>
    {
        public MenuReferralSourceRepository(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }
        public MenuReferralSource getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuReferralSource> GetQueryByID(int id)
        {
            var srch = Context<EasyBuildCoreEntities>().MenuReferralSource;

            return srch.Where(_rs => _rs.ID == id).Select(_rs => _rs);
        }

        protected internal IQueryable<MenuReferralSource> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().MenuReferralSource.Select(_rs => _rs);
        }


        protected internal List<MenuReferralSource> GetByIDList(List<int> idList)
        {
            return GetQuery().Where(rs => idList.Contains(rs.ID)).ToList();
        }

        public List<EasyLinkListItem> GetForDDL()
        {
            return GetQuery().Where(rs => rs.Status == true).Select(rs => new EasyLinkListItem
            {
                Value = rs.ID.ToString(), Text = rs.Name
            }).ToList();
        }


    }
}
