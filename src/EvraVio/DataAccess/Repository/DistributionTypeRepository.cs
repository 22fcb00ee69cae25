using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
  public class DistributionTypeRepository : RepositoryMS<EasyLinkBusiness.Models.MenuEHACommunicationTaskDistributionType>
  {
    public DistributionTypeRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

    #region basic query

    public override EasyLinkBusiness.Models.MenuEHACommunicationTaskDistributionType getEntityByID(int id)
    {
      return GetQueryByID(id).FirstOrDefault();
    }

    public override IQueryable<EasyLinkBusiness.Models.MenuEHACommunicationTaskDistributionType> GetQueryByID(int id)
    {
      var setting = GetQuery().Where(dt => dt.HandlerID == id);
      return setting;
    }
    #endregion

    #region Specific Queries/Updates

    #region Updates
    protected internal IQueryable<EasyLinkBusiness.Models.MenuEHACommunicationTaskDistributionType> GetQuery()
    {
      var DistTypes = Context<Models.EasyLinkEntities>().MenuEHACommunicationTaskDistributionType;
      var dts = from _dt in DistTypes
                select _dt;

      return dts;
    }

    #endregion
    #endregion
  }
}
