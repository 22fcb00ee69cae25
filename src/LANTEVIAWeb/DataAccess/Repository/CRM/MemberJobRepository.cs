using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using System.Linq.Expressions;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberJobRepository : RepositoryMS<MemberJob>
    {
        public MemberJobRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MemberJob getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MemberJob> GetQueryByID(int id)
        {
            return (from mp in GetQuery()
                    where mp.ID == id
                    select mp);
        }

        protected internal IQueryable<MemberJob> GetQuery()
        {
            return from _mj in Context<EasyBuildClientEntities>().MemberJob
                   select _mj;
        }

        protected internal List<MemberJob> GetMemberJobsForExport(Nullable<Int32> clientID, DateTime startDate, DateTime endDate)
        {
            return (from _mj in unitOfWork.context<EasyBuildClientEntities>().MemberJob.AsNoTracking()
                    where _mj.InsertedDate >= startDate
                    && _mj.InsertedDate <= endDate
                    join _m in unitOfWork.context<EasyBuildClientEntities>().Member
                    on _mj.MemberID equals _m.ID
                    where clientID.HasValue ? _m.ClientCompanyID == clientID.Value : true
                    select _mj).ToList();
        }

        protected internal List<MemberJob> GetMemberJobsForExport(List<int> memberProductIDlist)
        {
            return (from _mj in unitOfWork.context<EasyBuildClientEntities>().MemberJob.AsNoTracking()
                    where memberProductIDlist.Contains(_mj.MemberProductID)
                    select _mj).ToList();
        }

        protected internal MemberJob GetMemberJobByJobID(int jobID)
        {
            return GetQuery().Where(mp => mp.JobID == jobID).FirstOrDefault();
        }
    }
}
