using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.EntityServices.Account;

namespace EasyLinkBusiness.ApplicationServices
{
    public class SingleUseLoginTokenAS
    {
        public SingleUseLoginTokenAS()
        {

        }

        public string getToken(int UserId)
        {
            string token = "";
            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                SingleUseLoginTokenES singleUseLoginES = new SingleUseLoginTokenES(db);
                token = singleUseLoginES.CreateNewToken(UserId).SingleUseLoginToken.ToString();
            }
            return token;
        }
    }
}
