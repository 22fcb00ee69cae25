using EasyLinkBusiness.Models;
using System;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.EasyBuild
{
    public class MultipleUseLoginTokenES : EntityServiceMC<MultipleUseAccessTokens>
    {    
        public MultipleUseLoginTokenES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MultipleUseAccessTokens Add(int employeeID)
        {
            DateTime now = DateTime.Now;
            MultipleUseAccessTokens token = new MultipleUseAccessTokens();
            token.EmployeeID = employeeID;
            token.DateAdded = now;
            token.ExpiryDate = now.AddMinutes(5);
            token.MultipleUseAccessToken = Guid.NewGuid();
            unitOfWork.context<EasyBuildCoreEntities>().MultipleUseAccessTokens.Add(token);

            return token;
        }
    }
}
