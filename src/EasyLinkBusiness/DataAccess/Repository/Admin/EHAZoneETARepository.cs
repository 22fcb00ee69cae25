using EasyLinkBusiness.Models;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class EHAZoneETARepository : RepositoryMS<EHAZoneETA>
    {
        public EHAZoneETARepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAZoneETA getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAZoneETA> GetQueryByID(int id)
        {
            return GetQuery().Where(p => p.ZoneID == id);
        }

        protected internal IQueryable<EHAZoneETA> GetQuery()
        {
            var q = from _p in Context<EasyLinkEntities>().EHAZoneETA
                    select _p;

            return q;
        }

        public IQueryable<EHAZoneETA> GetEHAZoneETAByZoneGroup(int groupID, int zoneID)
        {
            return GetQuery().Where(p => p.JobTypeGroupID == groupID && p.ZoneID == zoneID);
        }
    }
}
