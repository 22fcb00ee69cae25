using EasyLinkBusiness.Models;
using System;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class CompletionCodeClientRepository : RepositoryMS<EHACompletionClientCompany>
    {
        public CompletionCodeClientRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHACompletionClientCompany getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHACompletionClientCompany> GetQueryByID(int id)
        {
            return GetQuery().Where(c => c.ID == id);
        }

        protected internal IQueryable<EHACompletionClientCompany> GetQuery()
        {
            var q = from _c in Context<EasyLinkEntities>().EHACompletionClientCompany
                    select _c;

            return q;
        }

        protected internal bool CheckIsMaterialSpendByClientJcCode(int clientCompanyID, string jcCode)
        {
            var q = from _c in Context<EasyLinkEntities>().EHACompletionClientCompany
                    join _jc in Context<EasyLinkEntities>().EHAJobCompletionCode on _c.JC_CodeID equals _jc.ID
                    where _jc.Code != null && _jc.Code.Equals(jcCode, StringComparison.CurrentCultureIgnoreCase) && _c.ClientCompanyID == clientCompanyID
                    select _c.IsMaterialSpend;

            return q.FirstOrDefault();
        }
    }
}
