using EasyLinkBusiness.CRMData;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class ClientCompanySettingsRepository : RepositoryMS<ClientCompanySettings>
    {
        public ClientCompanySettingsRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public ClientCompanySettings getEntityByID(int id)
        {
            return Context<EasyBuildClientEntities>().ClientCompanySettings.Where(_cs => _cs.ID == id).Select(_cs => _cs).FirstOrDefault();
        }
        public ClientCompanySettings getByClientCompanyID(int clientCompanyID)
        {
            return Context<EasyBuildClientEntities>().ClientCompanySettings.Where(_cs => _cs.ClientCompanyID == clientCompanyID).Select(_cs => _cs).FirstOrDefault();
        }

        /// <summary>
        /// get ForceAcceptTriageContact field value from ClientCompanySetting record
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        public bool getForceAcceptTriageContact(int clientCompanyID)
        {
            ClientCompanySettings record = Context<EasyBuildClientEntities>().ClientCompanySettings.Where(_cs => _cs.ClientCompanyID == clientCompanyID).Select(_cs => _cs).FirstOrDefault();

            if (record == null)
                return false;

            return record.ForceAcceptTriageContact;
        }
    }
}
