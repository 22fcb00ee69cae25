using System;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.Models;
using System.Data.Entity;


namespace EasyLinkBusiness.EntityServices.Account
{
    public class SingleUseLoginTokenES : EntityServiceMC<SingleUseLoginTokens>
    {
        public SingleUseLoginTokenES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public SingleUseLoginTokens CreateNewToken(int EasyBuildUserID)
        {
            var newToken = new SingleUseLoginTokens();
            newToken.SingleUseLoginToken = Guid.NewGuid();
            newToken.EmployeeID = EasyBuildUserID;
            newToken.DateAdded = DateTime.Now;
            unitOfWork.context<EasyBuildCoreEntities>().SingleUseLoginTokens.Add(newToken);
            unitOfWork.save(true, true);
            return newToken;
        }
    }
}
