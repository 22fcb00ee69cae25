using System;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class JobCompletionCodeRepository : RepositoryMS<EHAJobCompletionCode>
    {
        public JobCompletionCodeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAJobCompletionCode getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAJobCompletionCode> GetQueryByID(int id)
        {
            return Context<EasyLinkEntities>().EHAJobCompletionCode.Where(_c => _c.ID == id).Select(_c => _c);
        }

        public IQueryable<EHAJobCompletionCode> GetAllQuery(int? ClientCompanyID = null, bool IgnoreStatusAndClientCompanyID = false)
        {
            var c = GetQuery();

            if (IgnoreStatusAndClientCompanyID == false)
            {
                c = c.Where(cc => cc.Status == true);

                if (ClientCompanyID.HasValue)
                {
                    c = c.Where(cc => cc.ClientCompanyID.HasValue == false || (cc.ClientCompanyID.Value == ClientCompanyID.Value));
                }
            }

            return c;
        }

        public bool DoesCompletionCodeHaveMaterialSpendEnabled(string completionCode, int clientCompanyID)
        {
            return Context<EasyLinkEntities>().EHAJobCompletionCode.Join(Context<EasyLinkEntities>().EHACompletionClientCompany,
                (EHAJobCompletionCode _c) => _c.ID, (EHACompletionClientCompany _ccc) => _ccc.JC_CodeID,
                (EHAJobCompletionCode _c, EHACompletionClientCompany _ccc) => new { _c, _ccc }).Where(
                _cj => _cj._c.Code.Equals(completionCode) && _cj._ccc.ClientCompanyID == clientCompanyID && _cj._ccc.IsMaterialSpend == true).Any();
        }

        protected internal IQueryable<EHAJobCompletionCode> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAJobCompletionCode.Select(_c => _c);
        }

        protected internal IQueryable<EHAJobCompletionCode> GetQueryByCompletionCode(string completionCode)
        {
            return GetQuery().Where(c => c.Code.Equals(completionCode, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
