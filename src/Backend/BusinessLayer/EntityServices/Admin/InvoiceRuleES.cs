using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.Models;
using System.Data.Entity;

namespace EasyLinkBusiness.EntityServices.Admin
{
    public class InvoiceRuleES : EntityServiceMC<EHAInvoiceRule>
    {
        public InvoiceRuleES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void AddNew(int? ClientCompanyID, bool? AlreadyDone, decimal? AmountGT, decimal? AmountLT, bool? JobSheetUploaded)
        {
            var _ir = new EHAInvoiceRule() { ClientCompanyID = ClientCompanyID,
                                            AlreadyDone = AlreadyDone,
                                            AmountGT = AmountGT,
                                            AmountLT = AmountLT,
                                            JobSheetUploaded = JobSheetUploaded,
                                            Status = true };
            this.unitOfWork.context<EasyLinkEntities>().EHAInvoiceRule.Add(_ir);
            this.unitOfWork.save(false, true);
        }

        public void Update(int ID, int? ClientCompanyID, bool? AlreadyDone, decimal? AmountGT, decimal? AmountLT, bool? JobSheetUploaded, bool Status)
        {
            var _ir = this.unitOfWork.context<EasyLinkEntities>().EHAInvoiceRule.Where(ir => ir.ID == ID).FirstOrDefault();
            if (_ir != null)
            {
                _ir.ClientCompanyID = ClientCompanyID;
                _ir.AlreadyDone = AlreadyDone;
                _ir.AmountGT = AmountGT;
                _ir.AmountLT = AmountLT;
                _ir.JobSheetUploaded = JobSheetUploaded;
                _ir.Status = Status;
                this.unitOfWork.save(false, true);
            }
        }
    }
}
