using System;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class JobInvoiceRuleRepository : RepositoryMS<EHAInvoiceRule>
    {
        public JobInvoiceRuleRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IQueryable<EHAInvoiceRule> GetQueryByID(int id)
        {
            return Context<EasyLinkEntities>().EHAInvoiceRule.Where(_r => _r.ID == id).Select(_r => _r);
        }

        public IQueryable<EHAInvoiceRule> GetQueryAll(int? ClientCompanyID = null, bool IgnoreStatusAndClientCompanyID = false)
        {
            var r = Context<EasyLinkEntities>().EHAInvoiceRule.Select(_r => _r);

            if (IgnoreStatusAndClientCompanyID == false)
            {
                r = r.Where(ir => ir.Status == true);

                if (ClientCompanyID.HasValue)
                {
                    r = r.Where(ir => ir.ClientCompanyID.HasValue == false || (ir.ClientCompanyID.Value == ClientCompanyID.Value));
                }
            }

            return r;
        }
    }
}
