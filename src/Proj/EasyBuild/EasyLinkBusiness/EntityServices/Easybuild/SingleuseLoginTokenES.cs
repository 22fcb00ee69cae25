using EasyLinkBusiness.Models;
using System;
using System.Data.SqlClient;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;

namespace EasyLinkBusiness.EntityServices.EasyBuild
{
    public class SingleUseLoginTokenES : UOWPatternLib.EntityServiceMC<SingleUseLoginTokens>
    {
        public SingleUseLoginTokenES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public SingleUseLoginTokens Add(int employeeID, int lifeInMinutes)
        {
            DateTime tokenExpiry = DateTime.Now.AddMinutes(-lifeInMinutes);
            SingleUseLoginTokens token = GetTokenCurrentToken(employeeID, tokenExpiry);
            if (token == null)
            {
                token = new SingleUseLoginTokens();
                token.EmployeeID = employeeID;
                token.DateAdded = DateTime.Now;
                token.SingleUseLoginToken = Guid.NewGuid();
                Context<EasyBuildCoreEntities>().SingleUseLoginTokens.Add(token);
            }

            return token;
        }
        private SingleUseLoginTokens GetTokenCurrentToken(int employeeID, DateTime tokenExpiry)
        {
            SingleUseLoginTokenRepository repo = new SingleUseLoginTokenRepository(unitOfWork);
            return repo.GetByEmployeeIDAndExpiry(employeeID, tokenExpiry);
        }
    }
}
