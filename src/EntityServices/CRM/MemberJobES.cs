using System;
using EasyLinkBusiness.CRMData;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class MemberJobES : EntityServiceMC<MemberJob>
    {
        public MemberJobES(MultiContextUnitOfWork unitOfWork) 
        { 
            this.unitOfWork = unitOfWork;
        }

        protected internal MemberJob Add(int jobID, Member member, int memberID, MemberProduct memberProduct, int memberProductID, int userID)
        {
            MemberJob memberJob = new MemberJob();
            memberJob.InsertedByID = userID;
            memberJob.InsertedDate = DateTime.Now;
            memberJob.ExportedDate = null;
            memberJob.JobID = jobID;
            if (member == null)
                memberJob.MemberID = memberID;
            else
                memberJob.Member = member;
            if (memberProduct == null)
                memberJob.MemberProductID = memberProductID;
            else
                memberJob.MemberProduct = memberProduct;
            unitOfWork.context<EasyBuildClientEntities>().MemberJob.Add(memberJob);
            return memberJob;
        }
    }
}
