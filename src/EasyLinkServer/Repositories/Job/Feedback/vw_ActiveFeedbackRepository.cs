using EasyLinkBusiness.Models;
using System.Linq;
using System.Data.Entity;
using System.Data;
using EasyLinkBusiness.DataAccess.Repository;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job.Feedback
{

    public class vw_ActiveFeedbackRepository : RepositoryMS<vw_EHAActiveFeedback>
    {

        #region Constructor

        public vw_ActiveFeedbackRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #endregion

        #region Parent Class Method Overrides

        public override vw_EHAActiveFeedback getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        #endregion

        #region Overloaded Methods

            public override IQueryable<vw_EHAActiveFeedback> GetQueryByID(int id)
            {

                return GetQuery().Where(f => f.ID == id);
            }

        #endregion

        #region Custom Methods

            protected internal IQueryable<vw_EHAActiveFeedback> GetQuery()
            {

                return from _f in Context<EasyLinkBusiness.Models.EasyLinkEntities>().vw_EHAActiveFeedback select _f;
            }

            protected internal IQueryable<vw_EHAActiveFeedback> GetQueryByFilters(int? clientFilterID, int? vendorFilterID, int? categoryFilterID, int? typeFilterID, int? severityFilterID)
            {

                IQueryable<vw_EHAActiveFeedback> _result = GetQuery();

                // Filter by Client
                if (clientFilterID != null && clientFilterID != null)
                    _result = _result.Where(f => f.ClientCompanyID != null && f.ClientCompanyID == clientFilterID);

                // Filter by Vendor
                if (vendorFilterID != null && vendorFilterID != null)
                    _result = _result.Where(f => f.VendorID != null && f.VendorID == vendorFilterID);

                // Filter by Category
                if (categoryFilterID != null && categoryFilterID != null)
                    _result = _result.Where(f => f.CategoryID != null && f.CategoryID == categoryFilterID);

                // Filter by Type
                if (typeFilterID != null && typeFilterID != null)
                    _result = _result.Where(f => f.TypeID != null && f.TypeID == typeFilterID);

                // Filter by Severity
                if (severityFilterID != null && severityFilterID != null)
                    _result = _result.Where(f => f.SeverityID != null && f.SeverityID == severityFilterID);


                return _result.OrderBy(f => f.ID);
            }

        #endregion
    }

}
