using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.ClientData
{
    public class ClientContact
    {
        /// <summary>
        /// Gets the ID of the client's contact nominated as the JALVIREN contact, 0 if there is none
        /// </summary>
        /// <param name="clientID"></param>
        /// <returns></returns>
        public static int GetNominatedJALVIRENContact(int clientID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EasyBuildCoreEntities context = uow.context<EasyBuildCoreEntities>();
                return (from _cc in context.ClientContact
                        join _co in context.ClientOffice
                        on _cc.ClientOfficeID equals _co.ID
                        where _co.ClientCompanyID == clientID
                            && _cc.NominatedJALVIRENContact.HasValue && _cc.NominatedJALVIRENContact.Value == true
                        select _cc.ID).FirstOrDefault();
            }
        }
    }
}
